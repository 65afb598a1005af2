<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.admin_user_bet" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>本场投注</title></head><body>
<h3>赛事ID<%=id%>的投注</h3>
<div><a href="admin_user_bet.aspx?<%=q%>&amp;id=<%=id%>">全部</a> | <a href="admin_user_bet.aspx?<%=q%>&amp;id=<%=id%>&amp;searchtype=1">已结算(按奖金)</a></div>
<form method="get" action="admin_user_bet.aspx"><input type="hidden" name="siteid" value="<%=siteid%>"/><input type="hidden" name="classid" value="<%=classid%>"/><input type="hidden" name="sid" value="<%=HttpUtility.HtmlAttributeEncode(sid)%>"/><input type="hidden" name="id" value="<%=id%>"/><input type="hidden" name="searchtype" value="<%=searchtype%>"/>
会员ID或昵称：<input name="p_title" value="<%=HttpUtility.HtmlAttributeEncode(p_title)%>"/> <input type="submit" value="搜索"/></form>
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
