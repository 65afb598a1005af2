<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.marksix.admin_bet" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩期数管理</title></head><body>
<h3>期数管理</h3>
<% if (INFO == "OK") { %><div id="info">删除成功！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<form method="get" action="admin_bet.aspx"><input type="hidden" name="siteid" value="<%=siteid%>"/><input type="hidden" name="classid" value="<%=classid%>"/><input type="hidden" name="sid" value="<%=HttpUtility.HtmlAttributeEncode(sid)%>"/>
年份：<input name="toyears" value="<%=HttpUtility.HtmlAttributeEncode(toyears)%>"/> 期数：<input name="content" value="<%=HttpUtility.HtmlAttributeEncode(content)%>"/> <input type="submit" value="查询"/></form>
<div><a href="book_add.aspx?<%=q%>">开新一期</a></div>
<div id="list">
<% if (listVo != null) { foreach (var b in listVo) { %>
<div><%=index + kk++%>. <%=HttpUtility.HtmlEncode(b.years)%>年第<%=b.period%>期 <%=b.OpenTime%> <%=b.state == 0 ? "下注中" : b.state == 1 ? "待结算" : "已结算"%>
<%=b.ball1%> <%=b.ball2%> <%=b.ball3%> <%=b.ball4%> <%=b.ball5%> <%=b.ball6%> <%=b.ballTeMa%>
<a href="book_modify.aspx?<%=q%>&amp;id=<%=b.id%>">修改/开奖</a> <a href="book_win.aspx?<%=q%>&amp;id=<%=b.id%>&amp;action=gowin">结算</a></div>
<% } } %>
</div>
<%=linkURL%>
<% if (GetRequestValue("confirm") == "") { %>
<div>清除数据：<a href="admin_bet.aspx?<%=q%>&amp;confirm=0">全部期数</a> | <a href="admin_bet.aspx?<%=q%>&amp;confirm=1">全部投注</a> | <a href="admin_bet.aspx?<%=q%>&amp;confirm=2">排行榜</a></div>
<% } else { %>
<div>确定清除？<a href="admin_bet.aspx?<%=q%>&amp;action=godel&amp;typeid=<%=HttpUtility.UrlEncode(GetRequestValue("confirm"))%>">确定</a> | <a href="admin_bet.aspx?<%=q%>">取消</a></div>
<% } %>
<div><a href="index.aspx?<%=q%>">返回六合彩</a></div>
</body></html>
