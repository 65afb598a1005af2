<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.shoot.doit" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; string[] names = { "", "左边", "中间", "右边" }; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>应战射门</title></head><body>
<h3>应战射门</h3>
<div><%=HttpUtility.HtmlEncode(bookVo.nickName)%>(ID:<%=bookVo.userid%>) 押 <%=bookVo.myMoney%> <%=siteVo.sitemoneyname%> 射门，等你扑救。</div>
<% if (INFO == "OK") { %>
<div id="result">你扑向<%=names[bookVo.winShoot]%>，球射向<%=names[bookVo.myShoot]%>。
<% if (bookVo.state == 1) { %>扑中了，你赢了，得 <%=bookVo.myMoney * per / 100%> <%=siteVo.sitemoneyname%>！<% } else { %>没扑中，你输了 <%=bookVo.myMoney%> <%=siteVo.sitemoneyname%>。<% } %></div>
<% } else { %>
<% if (INFO == "NOMONEY") { %><div id="info">你的<%=siteVo.sitemoneyname%>不够 <%=bookVo.myMoney%>，不能应战！</div><% } %>
<div>扑中得 <%=bookVo.myMoney * per / 100%> <%=siteVo.sitemoneyname%>，扑错付 <%=bookVo.myMoney%> <%=siteVo.sitemoneyname%>。</div>
<form method="post" action="doit.aspx?<%=q%>&amp;id=<%=bookVo.id%>">
<input type="hidden" name="action" value="gomod"/>
<div>扑向：<label><input type="radio" name="myshoot" value="1" checked="checked"/>左边</label> <label><input type="radio" name="myshoot" value="2"/>中间</label> <label><input type="radio" name="myshoot" value="3"/>右边</label></div>
<input type="submit" value="扑救"/>
</form>
<% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div><a href="index.aspx?<%=q%>">返回射门</a></div>
</body></html>
