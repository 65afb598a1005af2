<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.waBao.book_list_win" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string[] names = { "", "大小", "和值9-12", "和值8/13", "和值7/14", "和值6/15", "和值5/16", "", "", "", "", "", "", "和值4/17", "对子", "豹子", "任意豹子", "单双" };
   int[] kinds = { 1, 17, 2, 3, 4, 5, 6, 13, 14, 15, 16 }; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>挖宝中奖记录</title></head><body>
<h3>挖宝中奖记录</h3>
<div><a href="book_list_win.aspx?<%=q%>">全部</a><% foreach (int k in kinds) { %> | <a href="book_list_win.aspx?<%=q%>&amp;typeid=<%=k%>"><%=names[k]%></a><% } %></div>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% long i = index; if (listVo != null) foreach (var b in listVo) { i++; %>
<div class="row"><%=i%>. 第<%=b.peroid%>期 <%=HttpUtility.HtmlEncode(b.nickname)%> <%=b.types > 0 && b.types < names.Length ? names[b.types] : b.types.ToString()%>：<%=HttpUtility.HtmlEncode(b.types_content)%> 每注<%=b.betMoney%>×<%=b.num%> 中奖 <%=b.GetMoney%><%=b.attribute == 1 ? "(已兑)" : "(未兑)"%></div>
<% } %>
<%=linkURL%>
<div><a href="index.aspx?<%=q%>">返回挖宝</a></div>
</body></html>
