<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.horse.index" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title><%=configVo.gameCn%></title></head><body>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowTop%></div><% } %>
<h3><%=configVo.gameCn%></h3>
<div id="round">第<%=bookVo.periodID%>期，离开奖还有 <span id="left"><%=leftTime%></span> 秒（每期 <%=GOTime%> 分钟）</div>
<% if (lastVo != null) { %><div id="last">上期(第<%=lastVo.periodID%>期)结果：<%=lastVo.Result%>，共赔出 <%=lastVo.winAllMoney%> <%=siteVo.sitemoneyname%></div><% } %>

<div>今日投注 <%=configVo.todayTimes%> 次，共 <%=configVo.todayMoney%> <%=siteVo.sitemoneyname%>；赔付比例 <%=type0%>%</div>
<div id="horses">选一匹马投注：
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.periodID%>&amp;myhorse=1">1号马</a> 赔率<%=type1%>倍 已投<%=bookVo.type1Money%></div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.periodID%>&amp;myhorse=2">2号马</a> 赔率<%=type2%>倍 已投<%=bookVo.type2Money%></div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.periodID%>&amp;myhorse=3">3号马</a> 赔率<%=type3%>倍 已投<%=bookVo.type3Money%></div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.periodID%>&amp;myhorse=4">4号马</a> 赔率<%=type4%>倍 已投<%=bookVo.type4Money%></div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.periodID%>&amp;myhorse=5">5号马</a> 赔率<%=type5%>倍 已投<%=bookVo.type5Money%></div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.periodID%>&amp;myhorse=6">6号马</a> 赔率<%=type6%>倍 已投<%=bookVo.type6Money%></div>
</div>
<div><a href="index.aspx?<%=q%>">刷新</a> | <a href="book_list.aspx?<%=q%>&amp;touserid=<%=userid%>">我的投注</a> | <a href="book_list.aspx?<%=q%>&amp;toid=<%=bookVo.periodID%>">本期投注</a><% if (lastVo != null) { %> | <a href="book_list.aspx?<%=q%>&amp;toid=<%=lastVo.periodID%>&amp;towin=1">上期赢家</a><% } %> | <a href="history.aspx?<%=q%>">往期结果</a> | <a href="info.aspx?<%=q%>">游戏规则</a></div>
<% if (relistVo != null) { %><div class="chat"><% foreach (var c in relistVo) { %><div><%=HttpUtility.HtmlEncode(c.nickName)%>：<%=HttpUtility.HtmlEncode(c.content)%></div><% } %></div><% } %>
<form method="post" action="<%=http_start%>games/chat/book_re.aspx?<%=q%>"><input type="hidden" name="action" value="add"/><input type="hidden" name="nid" value="horse"/><input type="hidden" name="backurl" value="games/horse/index.aspx?<%=q%>"/><input name="content"/><input type="submit" value="发言"/></form>
<div><a href="<%=http_start%>games/chat/book_re.aspx?<%=q%>&amp;action=class&amp;nid=horse">聊天</a> | <a href="<%=http_start%>games/rank/book_list.aspx?<%=q%>&amp;nid=horse">排行榜</a> | <a href="<%=http_start%>games/gamesindex.aspx?<%=q%>">游戏大厅</a></div>
<% if (IsCheckManagerLvl("|00|01|", classVo.adminusername)) { %><div>管理：<a href="ClassConfigAll.aspx?<%=q%>">设置</a> | <a href="index.aspx?<%=q%>&amp;action=del">清空各期</a></div><% } %>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowDown%></div><% } %>
</body></html>
