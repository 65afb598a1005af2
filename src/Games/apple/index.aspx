<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.apple.index" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title><%=configVo.gameCn%></title></head><body>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowTop%></div><% } %>
<h3><%=configVo.gameCn%></h3>
<div>今日已投 <%=configVo.todayTimes%> 注，共 <%=configVo.todayMoney%> <%=siteVo.sitemoneyname%></div>
<div id="round">第 <%=bookVo.appleID%> 期，离开奖还有 <span id="lefttime"><%=leftTime%></span> 秒（每期 <%=GOTime%> 分钟） <a href="index.aspx?<%=q%>">刷新</a></div>
<% if (lastVo != null) { %><div id="last">上期第 <%=lastVo.appleID%> 期开出：<%=lastVo.Result%>，共赢 <%=lastVo.winAllMoney%> <%=siteVo.sitemoneyname%> <a href="book_list.aspx?<%=q%>&amp;toid=<%=lastVo.appleID%>&amp;towin=1">赢家</a></div><% } %>
<div id="bets">下注（倍数×赔率×<%=type0%>%）：</div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.appleID%>&amp;myapple=1"><%=GamesClassManager.Tool.GetAppleCN(1, 1)%></a> ×<%=type1%> 本期已投 <%=bookVo.type1%> 倍</div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.appleID%>&amp;myapple=2"><%=GamesClassManager.Tool.GetAppleCN(2, 1)%></a> ×<%=type2%>/×<%=type3%> 本期已投 <%=bookVo.type2%> 倍</div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.appleID%>&amp;myapple=4"><%=GamesClassManager.Tool.GetAppleCN(4, 1)%></a> ×<%=type4%>/×<%=type5%> 本期已投 <%=bookVo.type4%> 倍</div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.appleID%>&amp;myapple=6"><%=GamesClassManager.Tool.GetAppleCN(6, 1)%></a> ×<%=type6%>/×<%=type7%> 本期已投 <%=bookVo.type6%> 倍</div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.appleID%>&amp;myapple=8"><%=GamesClassManager.Tool.GetAppleCN(8, 1)%></a> ×<%=type8%>/×<%=type9%> 本期已投 <%=bookVo.type8%> 倍</div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.appleID%>&amp;myapple=10"><%=GamesClassManager.Tool.GetAppleCN(10, 1)%></a> ×<%=type10%>/×<%=type11%> 本期已投 <%=bookVo.type10%> 倍</div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.appleID%>&amp;myapple=12"><%=GamesClassManager.Tool.GetAppleCN(12, 1)%></a> ×<%=type12%>/×<%=type13%> 本期已投 <%=bookVo.type12%> 倍</div>
<div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.appleID%>&amp;myapple=14"><%=GamesClassManager.Tool.GetAppleCN(14, 1)%></a> ×<%=type14%> 本期已投 <%=bookVo.type14%> 倍</div>
<% if (relistVo != null) { %><div class="chat"><% foreach (var c in relistVo) { %><div><%=HttpUtility.HtmlEncode(c.nickName)%>：<%=HttpUtility.HtmlEncode(c.content)%></div><% } %></div><% } %>
<div><a href="book_list.aspx?<%=q%>&amp;touserid=<%=userid%>">我的投注</a> | <a href="book_list.aspx?<%=q%>&amp;toid=<%=bookVo.appleID%>">本期投注</a> | <a href="history.aspx?<%=q%>">往期开奖</a> | <a href="info.aspx?<%=q%>">游戏规则</a></div>
<div><a href="<%=http_start%>games/chat/book_re.aspx?<%=q%>&amp;action=class&amp;nid=apple">聊天</a> | <a href="<%=http_start%>games/rank/book_list.aspx?<%=q%>&amp;nid=apple">排行榜</a> | <a href="ClassConfigAll.aspx?<%=q%>">设置</a> | <a href="index.aspx?<%=q%>&amp;action=del">清空开奖记录</a> | <a href="<%=http_start%>games/gamesindex.aspx?<%=q%>">游戏大厅</a></div>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowDown%></div><% } %>
</body></html>
