<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.touzi.Book_List" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; string f = q + "&amp;touserid=" + touserid + "&amp;toid=" + toid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>骰子投注记录</title></head><body>
<h3>骰子投注记录<% if (toid != "0") { %> 第 <%=toid%> 期<% } %></h3>
<div><a href="book_list.aspx?<%=f%>">全部</a> | <a href="book_list.aspx?<%=f%>&amp;towin=1">赢的</a> | <a href="book_list.aspx?<%=f%>&amp;towin=2">输的</a></div>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% if (listVo != null) { foreach (var b in listVo) { %>
<div class="bet"><a href="book_list.aspx?<%=q%>&amp;touserid=<%=b.userid%>"><%=HttpUtility.HtmlEncode(b.nickname)%></a> 第 <a href="book_list.aspx?<%=q%>&amp;toid=<%=b.touziID%>"><%=b.touziID%></a> 期 投 <%=b.typesName%> <%=b.myMoney%> <%=siteVo.sitemoneyname%>，<%=b.state == 1 ? "赢 " + b.getMoney : b.state == 2 ? "输" : "未开奖"%></div>
<% } } %>
<%=linkURL%>
<div><a href="index.aspx?<%=q%>">返回骰子</a></div>
</body></html>
