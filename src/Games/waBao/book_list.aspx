<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.waBao.book_list" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>挖宝开宝记录</title></head><body>
<h3>挖宝开宝记录</h3>
<form method="get" action="book_list.aspx"><input type="hidden" name="siteid" value="<%=siteid%>"/><input type="hidden" name="classid" value="<%=classid%>"/><input type="hidden" name="sid" value="<%=HttpUtility.HtmlEncode(sid)%>"/>
期号：<input name="content" value="<%=HttpUtility.HtmlEncode(content)%>"/> 年份：<input name="toyears" value="<%=HttpUtility.HtmlEncode(toyears)%>"/> <input type="submit" value="查询"/></form>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% long i = index; if (listVo != null) foreach (var b in listVo) { i++; %>
<div class="row"><%=i%>. <%=b.years%>年第<%=b.period%>期 <%=b.OpenTime.ToString("yyyy-MM-dd HH:mm")%>：<% if (b.state == 0) { %>未开宝<% } else { %><%=b.ball1%>,<%=b.ball2%>,<%=b.ball3%> 和<%=b.ball4%> <%=b.ball5%> <%=b.ball6%> <%=b.ball7%> <%=b.ball8%><% } %>
 <a href="book_list_bet.aspx?<%=q%>&amp;content=<%=b.period%>&amp;toyear=<%=b.years%>">下注</a></div>
<% } %>
<%=linkURL%>
<div><a href="index.aspx?<%=q%>">返回挖宝</a></div>
</body></html>
