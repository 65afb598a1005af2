<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.lucky28.index" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>幸运28</title></head><body>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowTop%></div><% } %>
<h3>幸运28</h3>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div id="round">第<%=bookVo.periodID%>期，还有 <%=leftTime%> 秒开奖（<%=bookVo.endTime.ToString("yyyy-MM-dd HH:mm:ss")%>），已有 <%=bookVo.People%> 人次投注</div>
<div id="pool">奖池：<%=totalMoney%> <%=siteVo.sitemoneyname%>，猜中者按投注额分得奖池的 <%=type0%>%，每 <%=GOTime%> 分钟一期</div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.periodID%>">我要投注</a> | <a href="index.aspx?<%=q%>">刷新</a></div>
<% if (lastVo != null) { %>
<div id="last">上期第<%=lastVo.periodID%>期：<%=lastVo.num1%>+<%=lastVo.num2%>+<%=lastVo.num3%>=<%=lastVo.Result%>，共派 <%=lastVo.winAllMoney%> <%=siteVo.sitemoneyname%> <a href="book_list.aspx?<%=q%>&amp;toid=<%=lastVo.periodID%>&amp;towin=1">中奖名单</a></div>
<% } %>
<div id="results">最近开奖：<% foreach (var r in listVo) { %><div>第<%=r.periodID%>期 <%=r.num1%>+<%=r.num2%>+<%=r.num3%>=<%=r.Result%></div><% } %></div>
<div><a href="book_list.aspx?<%=q%>&amp;touserid=<%=userid%>">我的投注</a> | <a href="book_list.aspx?<%=q%>">全部投注</a> | <a href="history.aspx?<%=q%>">开奖记录</a> | <a href="info.aspx?<%=q%>">游戏规则</a> | <a href="<%=http_start%>games/rank/book_list.aspx?<%=q%>&amp;nid=lucky28">排行榜</a></div>
<% if (relistVo != null) { %><div class="chat"><% foreach (var c in relistVo) { %><div><%=HttpUtility.HtmlEncode(c.nickName)%>：<%=HttpUtility.HtmlEncode(c.content)%></div><% } %></div>
<form method="post" action="<%=http_start%>games/chat/book_re.aspx?<%=q%>"><input type="hidden" name="action" value="add"/><input type="hidden" name="nid" value="lucky28"/><input type="hidden" name="backurl" value="games/lucky28/index.aspx?<%=q%>"/><input name="content"/><input type="submit" value="发言"/></form><% } %>
<div><a href="<%=http_start%>games/chat/book_re.aspx?<%=q%>&amp;action=class&amp;nid=lucky28">聊天</a> | <a href="<%=http_start%>games/gamesindex.aspx?<%=q%>">游戏大厅</a> | <a href="index.aspx?<%=q%>&amp;action=del">清空所有期数(管理)</a></div>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowDown%></div><% } %>
</body></html>
