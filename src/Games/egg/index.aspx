<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.egg.index" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title><%=configVo.gameCn%></title></head><body>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowTop%></div><% } %>
<h3><%=configVo.gameCn%></h3>
<div>今日已砸 <%=configVo.todayTimes%> 次，共 <%=configVo.todayMoney%> <%=siteVo.sitemoneyname%></div>
<div>区域：<a href="index.aspx?<%=q%>&amp;type=1">贫民区</a> | <a href="index.aspx?<%=q%>&amp;type=2">居民区</a> | <a href="index.aspx?<%=q%>&amp;type=3">贵族区</a></div>
<div id="area"><%=typename%>：每砸一次 <%=needmoney%> <%=siteVo.sitemoneyname%>，砸中得 <%=needmoney%>×<%=per%>倍×<%=sysper%>%</div>
<div>选一个蛋砸：<% for (int i = 1; i <= 8; i++) { %><a href="doit.aspx?<%=q%>&amp;type=<%=type%>&amp;myegg=<%=i%>"><%=i%>号蛋</a> <% } %></div>
<% if (relistVo != null) { %><div class="chat"><% foreach (var c in relistVo) { %><div><%=HttpUtility.HtmlEncode(c.nickName)%>：<%=HttpUtility.HtmlEncode(c.content)%></div><% } %></div><% } %>
<div><a href="<%=http_start%>games/chat/book_re.aspx?<%=q%>&amp;nid=egg">聊天</a> | <a href="<%=http_start%>games/rank/book_list.aspx?<%=q%>&amp;nid=egg">排行榜</a> | <a href="ClassConfigAll.aspx?<%=q%>">设置</a> | <a href="<%=http_start%>games/gamesindex.aspx?<%=q%>">游戏大厅</a></div>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowDown%></div><% } %>
</body></html>
