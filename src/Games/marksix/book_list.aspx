<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.marksix.book_list" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩历史开奖</title></head><body>
<h3>历史开奖</h3>
<form method="get" action="book_list.aspx"><input type="hidden" name="siteid" value="<%=siteid%>"/><input type="hidden" name="classid" value="<%=classid%>"/><input type="hidden" name="sid" value="<%=HttpUtility.HtmlAttributeEncode(sid)%>"/>
年份：<input name="toyears" value="<%=HttpUtility.HtmlAttributeEncode(toyears)%>"/> 期数：<input name="content" value="<%=HttpUtility.HtmlAttributeEncode(content)%>"/> <input type="submit" value="查询"/></form>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<div id="list">
<% if (listVo != null) { foreach (var b in listVo) { %>
<div><%=index + kk++%>. <%=HttpUtility.HtmlEncode(b.years)%>年第<%=b.period%>期 <%=b.OpenTime%>
<% if (b.state == 0) { %>未开奖<% } else { %>：<%=b.ball1%> <%=b.ball2%> <%=b.ball3%> <%=b.ball4%> <%=b.ball5%> <%=b.ball6%> 特码 <%=b.ballTeMa%><%=b.state == 1 ? "(待结算)" : ""%><% } %>
<a href="book_list_bet.aspx?<%=q%>&amp;content=<%=b.period%>&amp;toyear=<%=HttpUtility.UrlEncode(b.years)%>">投注</a></div>
<% } } %>
</div>
<%=linkURL%>
<div><a href="index.aspx?<%=q%>">返回六合彩</a></div>
</body></html>
