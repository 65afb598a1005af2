<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.userbet_list" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string f = "userbet_list.aspx?" + q + "&amp;touserid=" + touserid + "&amp;ptype=" + ptype; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>足球竞猜投注记录</title></head><body>
<h3>投注记录<%=touserid != "0" ? " (会员" + touserid + ")" : ""%></h3>
<div><a href="<%=f%>&amp;searchtype=<%=searchtype%>&amp;p_active=0">未结算</a> | <a href="<%=f%>&amp;searchtype=<%=searchtype%>&amp;p_active=1">已结算</a> | <a href="<%=f%>&amp;searchtype=<%=searchtype%>&amp;p_active=2">有奖金</a> | <a href="<%=f%>&amp;searchtype=<%=searchtype%>&amp;p_active=9">全部</a></div>
<div><a href="<%=f%>&amp;p_active=<%=p_active%>&amp;searchtype=1">上下盘</a> | <a href="<%=f%>&amp;p_active=<%=p_active%>&amp;searchtype=2">大小球</a> | <a href="<%=f%>&amp;p_active=<%=p_active%>&amp;searchtype=3">标准盘</a> | <a href="<%=f%>&amp;p_active=<%=p_active%>&amp;searchtype=0">全部玩法</a></div>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div id="list">
<% for (int i = 0; listVo != null && i < listVo.Count; i++) { var b = listVo[i]; %>
<div><%=index + i + 1%>. <%=HttpUtility.HtmlEncode(b.payusname)%>(<%=b.payusid%>)：<%=GamesClassManager.Tool.GetBallPayView(b.payview, sid)%> <%=b.paytimes.ToString("MM-dd HH:mm")%>
<%=b.p_active == 0 ? "未结算" : (b.p_active == 2 ? "退回 " : "比分" + b.p_result_one + ":" + b.p_result_two + " 得 ") + b.p_getMoney.ToString("0.##") + (b.p_case == 1 ? " 已兑" : "")%></div>
<% } %>
<% if (listVo != null && listVo.Count == 0) { %><div>暂无记录</div><% } %>
</div>
<%=linkURL%>
<div><a href="userWin_list.aspx?<%=q%>">兑奖</a> | <a href="ball_list.aspx?<%=q%>">赛事</a> | <a href="index.aspx?<%=q%>">足球竞猜</a></div>
</body></html>
