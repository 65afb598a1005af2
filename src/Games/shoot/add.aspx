<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.shoot.add" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>发起射门挑战</title></head><body>
<h3>发起射门挑战</h3>
<% if (INFO == "OK") { %><div id="info">挑战已发起，押金 <%=mymoney%> <%=siteVo.sitemoneyname%> 已扣除，等待友友来扑救。</div>
<% } else if (INFO == "NULL") { %><div id="info">请输入押金数额！</div>
<% } else if (INFO == "WAITING") { %><div id="info">你今天发起的挑战已够多了，明天再来！</div>
<% } else if (INFO == "NUMBER") { %><div id="info">押金须在 <%=min%> 到 <%=max%> 之间！</div>
<% } else if (INFO == "NOMONEY") { %><div id="info">你的<%=siteVo.sitemoneyname%>不够 <%=mymoney%>！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div>押金 <%=min%> 到 <%=max%> <%=siteVo.sitemoneyname%>，每人每天限发起 <%=cou%> 次。你射门，应战者扑救：扑中方向应战者赢得押金的 <%=per%>%；扑错你赢回押金另得 <%=per%>%。</div>
<form method="post" action="add.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/>
<div>押金：<input name="mymoney" value="<%=mymoney%>"/></div>
<div>射向：<label><input type="radio" name="myshoot" value="1" checked="checked"/>左边</label> <label><input type="radio" name="myshoot" value="2"/>中间</label> <label><input type="radio" name="myshoot" value="3"/>右边</label></div>
<input type="submit" value="发起挑战"/>
</form>
<div><a href="index.aspx?<%=q%>">返回射门</a></div>
</body></html>
