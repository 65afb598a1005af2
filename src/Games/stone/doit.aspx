<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.stone.doit" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; string[] names = { "", "石头", "剪刀", "布" }; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>应战石头剪刀布</title></head><body>
<h3>应战石头剪刀布</h3>
<div><%=HttpUtility.HtmlEncode(bookVo.nickName)%>(ID:<%=bookVo.userid%>) 押 <%=bookVo.myMoney%> <%=siteVo.sitemoneyname%> 发起挑战。</div>
<% if (INFO == "OK") { %>
<div id="result">你出<%=names[bookVo.winStone]%>，对方出<%=names[bookVo.myStone]%>。
<% if (bookVo.state == 1) { %>你赢了，得 <%=bookVo.myMoney * per / 100%> <%=siteVo.sitemoneyname%>！<% } else if (bookVo.state == 2) { %>你输了 <%=bookVo.myMoney%> <%=siteVo.sitemoneyname%>。<% } else { %>打平了，对方的押金已退回。<% } %></div>
<% } else { %>
<% if (INFO == "NOMONEY") { %><div id="info">你的<%=siteVo.sitemoneyname%>不够 <%=bookVo.myMoney%>，不能应战！</div><% } %>
<div>赢了得 <%=bookVo.myMoney * per / 100%> <%=siteVo.sitemoneyname%>，输了付 <%=bookVo.myMoney%> <%=siteVo.sitemoneyname%>。</div>
<form method="post" action="doit.aspx?<%=q%>&amp;id=<%=bookVo.id%>">
<input type="hidden" name="action" value="gomod"/>
<div>出：<label><input type="radio" name="mystone" value="1" checked="checked"/>石头</label> <label><input type="radio" name="mystone" value="2"/>剪刀</label> <label><input type="radio" name="mystone" value="3"/>布</label></div>
<input type="submit" value="应战"/>
</form>
<% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div><a href="main.aspx?<%=q%>">返回石头剪刀布</a></div>
</body></html>
