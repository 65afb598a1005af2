<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.marksix.book_list_win" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩中奖记录</title></head><body>
<h3>中奖记录<%=BralaRia.ClassManager.Tool.WapTool.IsNumeric(typeid) ? " - " + GamesClassManager.Tool.MarkSix_TypeName(long.Parse(typeid)) : ""%></h3>
<div><a href="book_list_win.aspx?<%=q%>">全部</a><% foreach (int t in new int[] { 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 51, 52, 53, 54, 55, 56, 57, 58, 59 }) { %> | <a href="book_list_win.aspx?<%=q%>&amp;typeid=<%=t%>"><%=GamesClassManager.Tool.MarkSix_TypeName(t)%></a><% } %></div>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<div id="list">
<% if (listVo != null) { foreach (var b in listVo) { %>
<div><%=index + kk++%>. <%=HttpUtility.HtmlEncode(b.nickname)%> 第<%=b.peroid%>期 <%=GamesClassManager.Tool.MarkSix_TypeName(b.types)%>：<%=HttpUtility.HtmlEncode(b.types_content.TrimStart(','))%> <%=b.num%>注×<%=b.betMoney%> 中 <%=b.GetMoney%><%=b.attribute == 1 ? "(已兑)" : "(未兑)"%></div>
<% } } %>
</div>
<%=linkURL%>
<div><a href="index.aspx?<%=q%>">返回六合彩</a></div>
</body></html>
