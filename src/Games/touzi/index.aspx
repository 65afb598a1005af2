<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.touzi.index" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title><%=configVo.gameCn%></title></head><body>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowTop%></div><% } %>
<h3><%=configVo.gameCn%></h3>
<div>今日已投 <%=configVo.todayTimes%> 注，共 <%=configVo.todayMoney%> <%=siteVo.sitemoneyname%></div>
<div id="round">第 <%=bookVo.touziID%> 期，离开奖还有 <span id="lefttime"><%=leftTime%></span> 秒（每期 <%=GOTime%> 分钟） <a href="index.aspx?<%=q%>">刷新</a></div>
<% if (lastVo != null) { %><div id="last">上期第 <%=lastVo.touziID%> 期开出：<%=lastVo.num1%> <%=lastVo.num2%> <%=lastVo.num3%>（<%=lastVo.Result%>），共赢 <%=lastVo.winAllMoney.ToString("0")%> <%=siteVo.sitemoneyname%> <a href="book_list.aspx?<%=q%>&amp;toid=<%=lastVo.touziID%>&amp;towin=1">赢家</a></div><% } %>
<div id="bets">下注（投币×赔率×<%=type0%>%）：</div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.touziID%>&amp;mytouzi=1"><%=GamesClassManager.Tool.GetTouziTypeCN(1)%></a> ×<%=type1%> 本期已投 <%=bookVo.type1Money%></div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.touziID%>&amp;mytouzi=2"><%=GamesClassManager.Tool.GetTouziTypeCN(2)%></a> ×<%=type2%> 本期已投 <%=bookVo.type2Money%></div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.touziID%>&amp;mytouzi=3"><%=GamesClassManager.Tool.GetTouziTypeCN(3)%></a> ×<%=type3%> 本期已投 <%=bookVo.type3Money%></div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.touziID%>&amp;mytouzi=4"><%=GamesClassManager.Tool.GetTouziTypeCN(4)%></a> ×<%=type4%> 本期已投 <%=bookVo.type4Money%></div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.touziID%>&amp;mytouzi=5"><%=GamesClassManager.Tool.GetTouziTypeCN(5)%></a> ×<%=type5%> 本期已投 <%=bookVo.type5Money%></div>
<% if (relistVo != null) { %><div class="chat"><% foreach (var c in relistVo) { %><div><%=HttpUtility.HtmlEncode(c.nickName)%>：<%=HttpUtility.HtmlEncode(c.content)%></div><% } %></div><% } %>
<div><a href="book_list.aspx?<%=q%>&amp;touserid=<%=userid%>">我的投注</a> | <a href="book_list.aspx?<%=q%>&amp;toid=<%=bookVo.touziID%>">本期投注</a> | <a href="history.aspx?<%=q%>">往期开奖</a> | <a href="info.aspx?<%=q%>">游戏规则</a></div>
<div><a href="<%=http_start%>games/chat/book_re.aspx?<%=q%>&amp;action=class&amp;nid=touzi">聊天</a> | <a href="<%=http_start%>games/rank/book_list.aspx?<%=q%>&amp;nid=touzi">排行榜</a> | <a href="ClassConfigAll.aspx?<%=q%>">设置</a> | <a href="index.aspx?<%=q%>&amp;action=del">清空开奖记录</a> | <a href="<%=http_start%>games/gamesindex.aspx?<%=q%>">游戏大厅</a></div>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowDown%></div><% } %>
</body></html>
