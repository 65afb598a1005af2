<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.super_userWin_list" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>串串兑奖</title></head><body>
<h3>串串兑奖</h3>
<% if (INFO == "OK") { %><div id="info">兑奖成功！共得 <%=allmoney2.ToString("f0")%> <%=siteVo.sitemoneyname%></div>
<% } else if (INFO == "NO") { %><div id="info">没有可兑奖的串串。</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div id="list">
<% for (int i = 0; listVo != null && i < listVo.Count; i++) { var b = listVo[i]; %>
<div><%=i + 1%>. 投 <%=b.payCent%> 得 <%=b.p_getMoney.ToString("0.##")%><br/><%=GamesClassManager.Tool.GetBallPayView(b.payview, sid)%></div>
<% } %>
</div>
<% if (listVo != null && listVo.Count > 0) { %><div><a href="super_userWin_list.aspx?<%=q%>&amp;action=add">全部兑奖</a></div><% } %>
<div><a href="super_userbet_list.aspx?<%=q%>&amp;touserid=<%=userid%>&amp;p_active=1">我的已结算串串</a> | <a href="index.aspx?<%=q%>">足球竞猜</a></div>
</body></html>
