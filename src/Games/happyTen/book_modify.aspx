<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.happyTen.book_modify" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string[] balls = { bookVo.ball1, bookVo.ball2, bookVo.ball3, bookVo.ball4, bookVo.ball5, bookVo.ball6, bookVo.ball7, bookVo.ball8 }; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>快乐十分录入结果</title></head><body>
<h3>快乐十分 第<%=bookVo.period%>期 录入结果</h3>
<% if (INFO == "EXIST") { %><div id="info">此期已派彩，不能修改！</div>
<% } else { %>
<% if (INFO == "OK") { %><div id="info">保存成功！</div><% } else if (INFO == "NULL") { %><div id="info">年份、期号须为数字，开奖时间须为日期，状态须为数字！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<form method="post" action="book_modify.aspx?<%=q%>&amp;id=<%=bookVo.id%>">
<input type="hidden" name="action" value="add"/>
<div>年份：<input name="years" value="<%=HttpUtility.HtmlEncode(bookVo.years)%>"/> 期号：<input name="period" value="<%=bookVo.period%>"/></div>
<div>开奖时间：<input name="opentime" value="<%=bookVo.OpenTime.ToString("yyyy-MM-dd HH:mm:ss")%>"/></div>
<div>开奖号码(01-20，按开出顺序)：<% for (int k = 0; k < 8; k++) { %><input name="ball<%=k + 1%>" size="2" value="<%=HttpUtility.HtmlEncode(balls[k])%>"/><% } %></div>
<div>状态：<select name="state"><option value="0"<%=bookVo.state == 0 ? " selected=\"selected\"" : ""%>>0 下注中</option><option value="1"<%=bookVo.state == 1 ? " selected=\"selected\"" : ""%>>1 停止下注，待派彩</option></select></div>
<input type="submit" value="保存"/>
</form>
<div><a href="book_win.aspx?<%=q%>&amp;id=<%=bookVo.id%>">开奖派彩</a></div>
<% } %>
<div><a href="book_list.aspx?<%=q%>">开奖记录</a> | <a href="index.aspx?<%=q%>">返回快乐十分</a></div>
</body></html>
