<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.super_doit_go" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>下注串串</title></head><body>
<h3>下注串串</h3>
<% if (INFO == "OK") { %>
<div id="result">下注成功！共 <%=kk%> 场，投 <%=mymoney%> <%=siteVo.sitemoneyname%></div>
<div><%=GamesClassManager.Tool.GetBallPayView(sVo.payview, sid)%></div>
<% } else { %>
<div>每单选 <%=min_ball%> 至 <%=max_ball%> 场，投注 <%=min%> 至 <%=max%> <%=siteVo.sitemoneyname%></div>
<form method="post" action="super_doit_go.aspx?<%=q%>">
<input type="hidden" name="action" value="go"/>
投注额：<input name="mymoney" value="<%=mymoney%>"/> <input type="submit" value="下注串串"/>
</form>
<% } %>
<div><a href="super_doit.aspx?<%=q%>">我的串串单</a> | <a href="super_userbet_list.aspx?<%=q%>&amp;touserid=<%=userid%>">我的串串</a> | <a href="super_index.aspx?<%=q%>">串串</a></div>
</body></html>
