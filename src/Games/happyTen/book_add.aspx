<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.happyTen.book_add" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>快乐十分添加一期</title></head><body>
<h3>快乐十分添加一期</h3>
<% if (INFO == "EXIST") { %><div id="info">还有未开奖的一期，不能添加！</div>
<% } else { %>
<% if (INFO == "OK") { %><div id="info">添加成功！</div><% } else if (INFO == "NULL") { %><div id="info">年份、期号须为数字，开奖时间须为日期！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<form method="post" action="book_add.aspx?<%=q%>">
<input type="hidden" name="action" value="add"/>
<div>年份：<input name="years" value="<%=HttpUtility.HtmlEncode(years)%>"/></div>
<div>期号：<input name="period" value="<%=HttpUtility.HtmlEncode(period)%>"/></div>
<div>开奖时间：<input name="opentime" value="<%=HttpUtility.HtmlEncode(opentime)%>"/></div>
<input type="submit" value="添加"/>
</form>
<% } %>
<div><a href="book_list.aspx?<%=q%>">开奖记录</a> | <a href="index.aspx?<%=q%>">返回快乐十分</a></div>
</body></html>
