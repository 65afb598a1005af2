<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.waBao.book_user_win" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string[] names = { "", "大小", "和值9-12", "和值8/13", "和值7/14", "和值6/15", "和值5/16", "", "", "", "", "", "", "和值4/17", "对子", "豹子", "任意豹子", "单双" }; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>挖宝兑奖</title></head><body>
<h3>挖宝兑奖</h3>
<% if (INFO == "OK") { %><div id="info">兑奖成功！共 <%=allmoney%> 已存入你的账户。</div>
<% } else if (INFO == "NO") { %><div id="info">你没有可以兑奖的中奖注。</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% if (listVo != null) foreach (var b in listVo) { %>
<div class="row">第<%=b.peroid%>期 <%=b.types > 0 && b.types < names.Length ? names[b.types] : b.types.ToString()%>：<%=HttpUtility.HtmlEncode(b.types_content)%> 每注<%=b.betMoney%>×<%=b.num%> 中奖 <%=b.GetMoney%></div>
<% } %>
<% if (listVo != null && listVo.Count > 0) { %><div><a href="book_user_win.aspx?<%=q%>&amp;action=add">全部兑奖</a></div><% } %>
<div><a href="book_list_bet.aspx?<%=q%>&amp;touserid=<%=userid%>">我的下注</a> | <a href="index.aspx?<%=q%>">返回挖宝</a></div>
</body></html>
