<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.marksix.book_user_win" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩兑奖</title></head><body>
<h3>我要兑奖</h3>
<% if (INFO == "OK") { %><div id="info">兑奖成功！共得 <%=allmoney%> <%=siteVo.sitemoneyname%>。</div>
<% } else if (INFO == "NO") { %><div id="info">没有可兑的奖。</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<div id="list">
<% if (listVo != null) { foreach (var b in listVo) { string nick = ShowNickName_color(b.userid, b.nickname); %>
<div><%=nick == b.nickname ? HttpUtility.HtmlEncode(nick) : nick%> 第<%=b.peroid%>期 <%=GamesClassManager.Tool.MarkSix_TypeName(b.types)%>：<%=HttpUtility.HtmlEncode(b.types_content.TrimStart(','))%> <%=b.num%>注×<%=b.betMoney%> 中 <%=b.GetMoney%></div>
<% } } %>
</div>
<% if (listVo != null && listVo.Count > 0) { %><div><a href="book_user_win.aspx?<%=q%>&amp;action=add">全部兑奖</a></div><% } %>
<div><a href="index.aspx?<%=q%>">返回六合彩</a></div>
</body></html>
