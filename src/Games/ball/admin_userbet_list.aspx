<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.admin_userbet_list" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string u = "admin_userbet_list.aspx?" + q + "&amp;id=" + id + "&amp;searchtype="; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>按玩法查看投注</title></head><body>
<h3>赛事ID<%=id%>的投注(玩法<%=searchtype%>)</h3>
<div><a href="<%=u%>1">压主队</a> | <a href="<%=u%>2">压客队</a> | <a href="<%=u%>3">大球</a> | <a href="<%=u%>4">小球</a> | <a href="<%=u%>5">主胜</a> | <a href="<%=u%>6">平</a> | <a href="<%=u%>7">客胜</a></div>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div id="list">
<% for (int i = 0; listVo != null && i < listVo.Count; i++) { var b = listVo[i]; %>
<div><%=index + i + 1%>. <%=HttpUtility.HtmlEncode(b.payusname)%>(<%=b.payusid%>) <%=b.types == 0 ? "" : "[串串" + b.types + "] "%><%=GamesClassManager.Tool.GetBallPayView(b.payview, sid)%> <%=b.p_active == 0 ? "未结算" : (b.p_active == 2 ? "退回 " : "得 ") + b.p_getMoney.ToString("0.##")%></div>
<% } %>
<% if (listVo != null && listVo.Count == 0) { %><div>暂无记录</div><% } %>
</div>
<%=linkURL%>
<div><a href="admin_modify.aspx?<%=q%>&amp;id=<%=id%>">封盘/统计</a> | <a href="admin_book_list.aspx?<%=q%>">赛事管理</a></div>
</body></html>
