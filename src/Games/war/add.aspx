<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.war.add" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>发起军团挑战</title></head><body>
<h3>发起军团挑战</h3>
<% if (INFO == "OK") { %><div id="info">挑战已发起，押金 <%=mymoney%> <%=siteVo.sitemoneyname%> 已扣除，等待友友应战。</div>
<% } else if (INFO == "NULL") { %><div id="info">请输入押金数额！</div>
<% } else if (INFO == "REPEAT") { %><div id="info">三阵的兵种不能重复！</div>
<% } else if (INFO == "WAITING") { %><div id="info">你今天发起的挑战已够多了，明天再来！</div>
<% } else if (INFO == "NUMBER") { %><div id="info">押金须在 <%=min%> 到 <%=max%> 之间！</div>
<% } else if (INFO == "NOMONEY") { %><div id="info">你的<%=siteVo.sitemoneyname%>不够 <%=mymoney%>！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div>押金 <%=min%> 到 <%=max%> <%=siteVo.sitemoneyname%>，每人每天限发起 <%=cou%> 次。应战者赢得押金的 <%=per%>%；发起者赢回押金另得 <%=per%>%；平局退回押金。</div>
<div>兵种相克成环：兵种1克兵种2，兵种2克兵种3，兵种3克兵种4，兵种4克兵种1；同兵种、兵种1对兵种3、兵种2对兵种4不分胜负。双方三阵依次对阵，赢的阵多者获胜，一样多为平局。三阵兵种不能重复。 <a href="info.aspx?<%=q%>">详细规则</a></div>
<form method="post" action="add.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/>
<div>押金：<input name="mymoney" value="<%=mymoney%>"/></div>
<div>阵形：第一阵 <select name="mywar1"><option value="1" selected="selected">兵种1</option><option value="2">兵种2</option><option value="3">兵种3</option><option value="4">兵种4</option></select> 第二阵 <select name="mywar2"><option value="1">兵种1</option><option value="2" selected="selected">兵种2</option><option value="3">兵种3</option><option value="4">兵种4</option></select> 第三阵 <select name="mywar3"><option value="1">兵种1</option><option value="2">兵种2</option><option value="3" selected="selected">兵种3</option><option value="4">兵种4</option></select></div>
<input type="submit" value="发起挑战"/>
</form>
<div><a href="index.aspx?<%=q%>">返回军团</a></div>
</body></html>
