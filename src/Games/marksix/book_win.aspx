<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.marksix.book_win" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩结算</title></head><body>
<h3>结算：<%=HttpUtility.HtmlEncode(bookVo.years)%>年第<%=bookVo.period%>期</h3>
<div>开奖：<%=bookVo.ball1%> <%=bookVo.ball2%> <%=bookVo.ball3%> <%=bookVo.ball4%> <%=bookVo.ball5%> <%=bookVo.ball6%> 特码 <%=bookVo.ballTeMa%></div>
<% if (INFO == "OK") { %><div id="info">结算成功！玩家可到兑奖页领奖。</div>
<% } else if (INFO == "EXIST") { %><div id="info">此期不是待结算状态(未开奖或已结算)。</div>
<% } else if (INFO == "gowin") { %><div>确定按以上号码结算？<a href="book_win.aspx?<%=q%>&amp;id=<%=bookVo.id%>&amp;action=doit">确定结算</a></div>
<% } else { %><div><a href="book_win.aspx?<%=q%>&amp;id=<%=bookVo.id%>&amp;action=gowin">结算此期</a></div><% } %>
<div><a href="admin_bet.aspx?<%=q%>">期数管理</a> | <a href="index.aspx?<%=q%>">返回六合彩</a></div>
</body></html>
