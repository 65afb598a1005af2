<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.marksix.book_modify" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩修改/开奖</title></head><body>
<h3>修改/开奖：<%=HttpUtility.HtmlEncode(bookVo.years)%>年第<%=bookVo.period%>期</h3>
<% if (INFO == "EXIST") { %><div id="info">此期已结算，不能修改。</div>
<% } else { %>
<% if (INFO == "OK") { %><div id="info">保存成功！</div><% } else if (INFO == "NULL") { %><div id="info">年份、期数须为数字，开奖时间须为时间，状态须为0或1。</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<form method="post" action="book_modify.aspx?<%=q%>"><input type="hidden" name="action" value="add"/><input type="hidden" name="id" value="<%=bookVo.id%>"/>
<div>年份：<input name="years" value="<%=HttpUtility.HtmlAttributeEncode(bookVo.years)%>"/> 期数：<input name="period" value="<%=bookVo.period%>"/></div>
<div>开奖时间：<input name="opentime" value="<%=bookVo.OpenTime%>"/></div>
<div>正码：<input name="ball1" value="<%=HttpUtility.HtmlAttributeEncode(bookVo.ball1)%>" size="2"/> <input name="ball2" value="<%=HttpUtility.HtmlAttributeEncode(bookVo.ball2)%>" size="2"/> <input name="ball3" value="<%=HttpUtility.HtmlAttributeEncode(bookVo.ball3)%>" size="2"/>
<input name="ball4" value="<%=HttpUtility.HtmlAttributeEncode(bookVo.ball4)%>" size="2"/> <input name="ball5" value="<%=HttpUtility.HtmlAttributeEncode(bookVo.ball5)%>" size="2"/> <input name="ball6" value="<%=HttpUtility.HtmlAttributeEncode(bookVo.ball6)%>" size="2"/>
特码：<input name="ballTM" value="<%=HttpUtility.HtmlAttributeEncode(bookVo.ballTeMa)%>" size="2"/></div>
<div>状态：<select name="state"><option value="0"<%=bookVo.state == 0 ? " selected=\"selected\"" : ""%>>下注中</option><option value="1"<%=bookVo.state == 1 ? " selected=\"selected\"" : ""%>>已开奖(待结算)</option></select></div>
<input type="submit" value="保存"/></form>
<% if (bookVo.state == 1) { %><div><a href="book_win.aspx?<%=q%>&amp;id=<%=bookVo.id%>&amp;action=gowin">结算此期</a></div><% } %>
<% } %>
<div><a href="admin_bet.aspx?<%=q%>">期数管理</a> | <a href="index.aspx?<%=q%>">返回六合彩</a></div>
</body></html>
