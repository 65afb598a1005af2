<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.waBao.index" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string[] names = { "", "大小", "和值9-12", "和值8/13", "和值7/14", "和值6/15", "和值5/16", "", "", "", "", "", "", "和值4/17", "对子", "豹子", "任意豹子", "单双" };
   string[] odds = { "", type1, type2, type3, type4, type5, type6, "", "", "", "", "", "", type13, type14, type15, type16, type17 };
   int[] kinds = { 1, 17, 2, 3, 4, 5, 6, 13, 14, 15, 16 }; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title><%=configVo.gameCn%>游戏</title></head><body>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowTop%></div><% } %>
<h3><%=configVo.gameCn%>游戏</h3>
<div id="period">第<%=bookVo.period%>期 开宝时间：<%=bookVo.OpenTime.ToString("yyyy-MM-dd HH:mm:ss")%>，还剩 <span id="left"><%=leftTime%></span> 秒</div>
<div>本期已有 <%=local_people%> 人下注 <%=local_doit%> 注，共 <%=local_money%> <%=siteVo.sitemoneyname%>；今日共下注 <%=configVo.todayTimes%> 次 <%=configVo.todayMoney%> <%=siteVo.sitemoneyname%>，宝藏 <%=hasTotal%></div>
<div id="last">上期(第<%=lastVo.period%>期)开宝：<%=lastVo.ball1%>,<%=lastVo.ball2%>,<%=lastVo.ball3%> 和<%=lastVo.ball4%> <%=lastVo.ball5%> <%=lastVo.ball6%> <%=lastVo.ball7%> <%=lastVo.ball8%></div>
<% if (lastVo.id > 0) { GetLastInfo(lastVo.id); %>
<div id="lastinfo">上期 <%=last_people%> 人下注 <%=last_doit%> 注共 <%=last_money%>；中奖 <%=last_people_win%> 人 <%=last_doit_win%> 注(下注 <%=last_money_win%>)
 <a href="book_list_bet.aspx?<%=q%>&amp;content=<%=lastVo.period%>&amp;toyear=<%=lastVo.years%>">上期下注</a></div>
<% } %>
<div>下注(赔付 <%=type0%>%<% if (type19 != "" && type19 != "0") { %>，每人每期最多 <%=type19%><% } %>)：</div>
<% foreach (int k in kinds) { %><div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.id%>&amp;mywaBao=<%=k%>"><%=names[k]%></a> 1赔<%=odds[k]%></div><% } %>
<div>最近开宝：</div>
<% foreach (var b in listVo) { %><div class="row">第<%=b.period%>期：<%=b.ball1%>,<%=b.ball2%>,<%=b.ball3%> 和<%=b.ball4%> <%=b.ball5%> <%=b.ball6%> <%=b.ball7%> <%=b.ball8%></div><% } %>
<% if (relistVo != null) { %><div class="chat"><% foreach (var c in relistVo) { %><div><%=HttpUtility.HtmlEncode(c.nickName)%>：<%=HttpUtility.HtmlEncode(c.content)%></div><% } %></div><% } %>
<div><a href="book_list.aspx?<%=q%>">开宝记录</a> | <a href="book_list_bet.aspx?<%=q%>&amp;content=<%=bookVo.period%>&amp;toyear=<%=bookVo.years%>">本期下注</a> | <a href="book_list_bet.aspx?<%=q%>&amp;touserid=<%=userid%>&amp;toyear=<%=bookVo.years%>">我的下注</a> | <a href="book_list_win.aspx?<%=q%>">中奖记录</a> | <a href="book_user_win.aspx?<%=q%>">兑奖</a></div>
<div><a href="Rank.aspx?<%=q%>">排行榜</a> | <a href="info.aspx?<%=q%>">玩法说明</a> | <a href="<%=http_start%>games/chat/book_re.aspx?<%=q%>&amp;nid=waBao">聊天</a> | <a href="<%=http_start%>games/gamesindex.aspx?<%=q%>">游戏大厅</a></div>
<div>管理：<a href="ClassConfigAll.aspx?<%=q%>">设置</a> | <a href="rank_list_back.aspx?<%=q%>">排行返利</a> | <a href="admin_bet.aspx?<%=q%>">清除记录</a></div>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowDown%></div><% } %>
</body></html>
