<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.happyTen.index" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string[] names = { "", "选一数投", "选一红投", "任选二", "选二连组", "选二连直", "任选三", "", "", "", "", "", "", "选三前组", "选三前直", "任选四", "任选五" };
   string[] odds = { "", type1, type2, type3, type4, type5, type6, "", "", "", "", "", "", type13, type14, type15, type16 };
   int[] kinds = { 1, 2, 3, 4, 5, 6, 13, 14, 15, 16 }; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title><%=configVo.gameCn%></title></head><body>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowTop%></div><% } %>
<h3><%=configVo.gameCn%></h3>
<div id="period">第<%=bookVo.period%>期 开奖时间：<%=bookVo.OpenTime.ToString("yyyy-MM-dd HH:mm:ss")%>，还剩 <span id="left"><%=leftTime%></span> 秒</div>
<div>本期已有 <%=local_people%> 人下注 <%=local_doit%> 注，共 <%=local_money%> <%=siteVo.sitemoneyname%>；今日共下注 <%=configVo.todayTimes%> 次 <%=configVo.todayMoney%> <%=siteVo.sitemoneyname%>，奖池 <%=hasTotal%></div>
<div id="last">上期(第<%=lastVo.period%>期)开奖：<%=lastVo.ball1%>,<%=lastVo.ball2%>,<%=lastVo.ball3%>,<%=lastVo.ball4%>,<%=lastVo.ball5%>,<%=lastVo.ball6%>,<%=lastVo.ball7%>,<%=lastVo.ball8%></div>
<% if (lastVo.id > 0) { GetLastInfo(lastVo.id); %>
<div id="lastinfo">上期 <%=last_people%> 人下注 <%=last_doit%> 注共 <%=last_money%>；中奖 <%=last_people_win%> 人 <%=last_doit_win%> 注(下注 <%=last_money_win%>)
 <a href="book_list_bet.aspx?<%=q%>&amp;content=<%=lastVo.period%>&amp;toyear=<%=lastVo.years%>">上期下注</a></div>
<% } %>
<div>下注(赔付 <%=type0%>%)：</div>
<% foreach (int k in kinds) { %><div><a href="doit.aspx?<%=q%>&amp;id=<%=bookVo.id%>&amp;myhappyTen=<%=k%>"><%=names[k]%></a> 1赔<%=odds[k]%></div><% } %>
<div>最近开奖：</div>
<% foreach (var b in listVo) { %><div>第<%=b.period%>期：<%=b.ball1%>,<%=b.ball2%>,<%=b.ball3%>,<%=b.ball4%>,<%=b.ball5%>,<%=b.ball6%>,<%=b.ball7%>,<%=b.ball8%></div><% } %>
<% if (relistVo != null) { %><div class="chat"><% foreach (var c in relistVo) { %><div><%=HttpUtility.HtmlEncode(c.nickName)%>：<%=HttpUtility.HtmlEncode(c.content)%></div><% } %></div><% } %>
<div><a href="book_list.aspx?<%=q%>">开奖记录</a> | <a href="book_list_bet.aspx?<%=q%>&amp;content=<%=bookVo.period%>&amp;toyear=<%=bookVo.years%>">本期下注</a> | <a href="book_list_bet.aspx?<%=q%>&amp;touserid=<%=userid%>&amp;toyear=<%=bookVo.years%>">我的下注</a> | <a href="book_list_win.aspx?<%=q%>">中奖记录</a> | <a href="book_user_win.aspx?<%=q%>">兑奖</a></div>
<div><a href="Rank_list.aspx?<%=q%>&amp;type=1">赢家榜</a> | <a href="Rank_list.aspx?<%=q%>&amp;type=0">次数榜</a> | <a href="info.aspx?<%=q%>">玩法说明</a> | <a href="<%=http_start%>games/chat/book_re.aspx?<%=q%>&amp;nid=happyTen">聊天</a> | <a href="<%=http_start%>games/gamesindex.aspx?<%=q%>">游戏大厅</a></div>
<div>管理：<a href="ClassConfigAll.aspx?<%=q%>">设置</a> | <a href="rank_list_back.aspx?<%=q%>">排行返利</a> | <a href="book_add.aspx?<%=q%>">添加一期</a> | <a href="book_modify.aspx?<%=q%>&amp;id=<%=lastVo.id%>">录入上期结果</a> | <a href="book_win.aspx?<%=q%>&amp;id=<%=lastVo.id%>">上期开奖派彩</a> | <a href="book_modify.aspx?<%=q%>&amp;id=<%=bookVo.id%>">修改本期</a></div>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowDown%></div><% } %>
</body></html>
