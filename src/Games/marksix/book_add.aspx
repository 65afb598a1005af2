<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.marksix.book_add" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩开新一期</title></head><body>
<h3>开新一期</h3>
<% if (INFO == "EXIST") { %><div id="info">还有一期未开奖，不能再开新一期。</div>
<% } else { %>
<% if (INFO == "OK") { %><div id="info">添加成功！</div><% } else if (INFO == "NULL") { %><div id="info">年份、期数须为数字，开奖时间须为时间。</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% if (INFO != "OK") { %>
<form method="post" action="book_add.aspx?<%=q%>"><input type="hidden" name="action" value="add"/>
<div>年份：<input name="years" value="<%=HttpUtility.HtmlAttributeEncode(years)%>"/></div>
<div>期数：<input name="period" value="<%=HttpUtility.HtmlAttributeEncode(period)%>"/></div>
<div>开奖时间：<input name="opentime" value="<%=HttpUtility.HtmlAttributeEncode(opentime)%>"/></div>
<input type="submit" value="添加"/></form>
<% } } %>
<div><a href="admin_bet.aspx?<%=q%>">期数管理</a> | <a href="index.aspx?<%=q%>">返回六合彩</a></div>
</body></html>
