<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.war.doit" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>应战军团</title></head><body>
<h3>应战军团</h3>
<div><%=HttpUtility.HtmlEncode(bookVo.nickName)%>(ID:<%=bookVo.userid%>) 押 <%=bookVo.myMoney%> <%=siteVo.sitemoneyname%> 发起军团挑战。</div>
<% if (INFO == "OK") { %>
<div id="result">你的阵形 <%=bookVo.winWar%>，对方阵形 <%=bookVo.myWar%>。
<% if (bookVo.state == 1) { %>你赢了，得 <%=bookVo.myMoney * per / 100%> <%=siteVo.sitemoneyname%>！<% } else if (bookVo.state == 2) { %>你输了 <%=bookVo.myMoney%> <%=siteVo.sitemoneyname%>。<% } else { %>平局，对方的押金已退回。<% } %></div>
<% } else { %>
<% if (INFO == "REPEAT") { %><div id="info">三阵的兵种不能重复！</div><% } else if (INFO == "NOMONEY") { %><div id="info">你的<%=siteVo.sitemoneyname%>不够 <%=bookVo.myMoney%>，不能应战！</div><% } %>
<div>赢了得 <%=bookVo.myMoney * per / 100%> <%=siteVo.sitemoneyname%>，输了付 <%=bookVo.myMoney%> <%=siteVo.sitemoneyname%>。</div>
<div>兵种相克成环：兵种1克兵种2，兵种2克兵种3，兵种3克兵种4，兵种4克兵种1；同兵种、兵种1对兵种3、兵种2对兵种4不分胜负。双方三阵依次对阵，赢的阵多者获胜，一样多为平局。三阵兵种不能重复。</div>
<form method="post" action="doit.aspx?<%=q%>&amp;id=<%=bookVo.id%>">
<input type="hidden" name="action" value="gomod"/>
<div>阵形：第一阵 <select name="mywar1"><option value="1" selected="selected">兵种1</option><option value="2">兵种2</option><option value="3">兵种3</option><option value="4">兵种4</option></select> 第二阵 <select name="mywar2"><option value="1">兵种1</option><option value="2" selected="selected">兵种2</option><option value="3">兵种3</option><option value="4">兵种4</option></select> 第三阵 <select name="mywar3"><option value="1">兵种1</option><option value="2">兵种2</option><option value="3" selected="selected">兵种3</option><option value="4">兵种4</option></select></div>
<input type="submit" value="应战"/>
</form>
<% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div><a href="index.aspx?<%=q%>">返回军团</a></div>
</body></html>
