<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.super_userbet_list" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string f = "super_userbet_list.aspx?" + q + "&amp;touserid=" + touserid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>串串记录</title></head><body>
<h3>串串记录<%=touserid != "0" ? " (会员" + touserid + ")" : ""%></h3>
<div><a href="<%=f%>&amp;p_active=0">未结算</a> | <a href="<%=f%>&amp;p_active=1">已结算</a> | <a href="<%=f%>&amp;p_active=2">有奖金</a> | <a href="<%=f%>&amp;p_active=9">全部</a></div>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div id="list">
<% for (int i = 0; listVo != null && i < listVo.Count; i++) { var b = listVo[i]; %>
<div><%=index + i + 1%>. <%=HttpUtility.HtmlEncode(b.payusname)%>(<%=b.payusid%>) 投 <%=b.payCent%> <%=siteVo.sitemoneyname%> <%=b.p_active == 0 ? "未结算" : "已结算 得 " + b.p_getMoney.ToString("0.##") + (b.p_case == 1 ? " 已兑" : "")%><br/>
<%=GamesClassManager.Tool.GetBallPayView(b.payview, sid)%></div>
<% } %>
<% if (listVo != null && listVo.Count == 0) { %><div>暂无记录</div><% } %>
</div>
<%=linkURL%>
<div><a href="super_userWin_list.aspx?<%=q%>">串串兑奖</a> | <a href="super_index.aspx?<%=q%>">串串</a> | <a href="index.aspx?<%=q%>">足球竞猜</a></div>
</body></html>
