<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.ball_list" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>足球竞猜</title></head><body>
<h3>足球竞猜<%=title != "" ? " - " + HttpUtility.HtmlEncode(title) : ""%></h3>
<div><a href="ball_list.aspx?<%=q%>">全部</a> | <a href="ball_list.aspx?<%=q%>&amp;ptype=1">中文盘</a> | <a href="ball_list.aspx?<%=q%>&amp;ptype=2">数字盘</a> | <a href="ball_list.aspx?<%=q%>&amp;ptype=3">联赛</a></div>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div id="list">
<% for (int i = 0; listVo != null && i < listVo.Count; i++) { var b = listVo[i]; %>
<% if (ptype == "3") { %>
<div><%=indexs + i + 1%>. <a href="ball_list.aspx?<%=q%>&amp;title=<%=HttpUtility.UrlEncode(b.p_title)%>"><%=HttpUtility.HtmlEncode(b.p_title)%></a></div>
<% } else { %>
<div><%=indexs + i + 1%>. [<%=HttpUtility.HtmlEncode(b.p_title)%>] <a href="book_view.aspx?<%=q%>&amp;id=<%=b.ID%>&amp;ptype=<%=ptype%>&amp;page=<%=CurrentPage%>"><%=HttpUtility.HtmlEncode(b.p_one)%> VS <%=HttpUtility.HtmlEncode(b.p_two)%></a> <%=b.p_TPRtime.ToString("MM-dd HH:mm")%><%=b.p_ison == 1 ? " 滚球" : ""%><%=b.p_active == 1 ? " 已结算 " + b.p_result_one + ":" + b.p_result_two : b.p_active == 2 ? " 已作废" : b.p_active == 3 ? " 准备结算" : ""%><%=b.p_del == 1 ? " 已删除" : ""%></div>
<% } } %>
<% if (listVo != null && listVo.Count == 0) { %><div>暂无记录</div><% } %>
</div>
<%=linkURL%>
<div><a href="super_index.aspx?<%=q%>">串串</a> | <a href="userbet_list.aspx?<%=q%>&amp;touserid=<%=userid%>">我的投注</a> | <a href="userWin_list.aspx?<%=q%>">兑奖</a> | <a href="help.aspx?<%=q%>">玩法说明</a> | <a href="index.aspx?<%=q%>">返回</a></div>
</body></html>
