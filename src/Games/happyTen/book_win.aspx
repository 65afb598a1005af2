<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.happyTen.book_win" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>快乐十分开奖派彩</title></head><body>
<h3>快乐十分 第<%=bookVo.period%>期 开奖派彩</h3>
<div>开奖号码：<%=HttpUtility.HtmlEncode(bookVo.ball1 + "," + bookVo.ball2 + "," + bookVo.ball3 + "," + bookVo.ball4 + "," + bookVo.ball5 + "," + bookVo.ball6 + "," + bookVo.ball7 + "," + bookVo.ball8)%></div>
<% if (INFO == "EXIST") { %><div id="info">此期不在待派彩状态(须先停止下注并录入结果)！</div>
<% } else if (INFO == "OK") { %><div id="info">派彩完成！中奖会员可到兑奖页领奖。</div>
<% } else if (INFO == "gowin") { %><div id="info">确定按以上号码派彩？<a href="book_win.aspx?<%=q%>&amp;id=<%=bookVo.id%>&amp;action=doit">确定派彩</a></div>
<% } else { %><div><a href="book_win.aspx?<%=q%>&amp;id=<%=bookVo.id%>&amp;action=gowin">开奖派彩</a> | <a href="book_modify.aspx?<%=q%>&amp;id=<%=bookVo.id%>">修改结果</a></div><% } %>
<div><a href="book_list.aspx?<%=q%>">开奖记录</a> | <a href="index.aspx?<%=q%>">返回快乐十分</a></div>
</body></html>
