<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.super_doit" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>我的串串单</title></head><body>
<h3>我的串串单</h3>
<div id="legs">
<% for (int i = 0; listVo != null && i < listVo.Count; i++) { var b = listVo[i]; %>
<div>场次<%=i + 1%>：<%=GamesClassManager.Tool.GetBallPayView(b.payview, sid)%> <a href="super_doit.aspx?<%=q%>&amp;action=del&amp;id=<%=b.bcid%>">删除</a></div>
<% } %>
<% if (listVo == null || listVo.Count == 0) { %><div>还没有选择比赛</div><% } %>
</div>
<div>每单选 <%=min_ball%> 至 <%=max_ball%> 场，投注 <%=min%> 至 <%=max%> <%=siteVo.sitemoneyname%>；我有 <%=userVo.money%> <%=siteVo.sitemoneyname%></div>
<form method="post" action="super_doit_go.aspx?<%=q%>">
<input type="hidden" name="action" value="go"/>
投注额：<input name="mymoney" value=""/> <input type="submit" value="下注串串"/>
</form>
<div><a href="super_index.aspx?<%=q%>">继续选场</a> | <a href="super_userbet_list.aspx?<%=q%>&amp;touserid=<%=userid%>">我的串串</a> | <a href="index.aspx?<%=q%>">足球竞猜</a></div>
</body></html>
