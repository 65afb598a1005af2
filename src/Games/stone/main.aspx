<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.stone.main" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; bool admin = IsCheckManagerLvl("|00|01|", classVo.adminusername); %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>石头剪刀布</title></head><body>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowTop%></div><% } %>
<h3>石头剪刀布</h3>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div>今日挑战 <%=configVo.todayTimes%> 次，共 <%=configVo.todayMoney%> <%=siteVo.sitemoneyname%></div>
<div><a href="add.aspx?<%=q%>">发起挑战</a> | <a href="book_list.aspx?<%=q%>&amp;type=0&amp;touserid=<%=userid%>">我的挑战</a> | <a href="book_list.aspx?<%=q%>&amp;type=1&amp;touserid=<%=userid%>">我的应战</a> | <a href="book_list.aspx?<%=q%>">全部记录</a></div>
<div id="list">
<% foreach (var b in listVo) { %><div>[<%=b.id%>] <%=HttpUtility.HtmlEncode(b.nickName)%>(ID:<%=b.userid%>) 押 <%=b.myMoney%> <%=siteVo.sitemoneyname%> <%=b.addtime.ToString("MM-dd HH:mm")%> <a href="doit.aspx?<%=q%>&amp;id=<%=b.id%>">应战</a><% if (admin) { %> <a href="main.aspx?<%=q%>&amp;action=del&amp;id=<%=b.id%>">删除</a><% } %></div>
<% } %><% if (listVo.Count == 0) { %><div>暂无挑战。</div><% } %>
</div>
<% if (relistVo != null) { %><div class="chat"><% foreach (var c in relistVo) { %><div><%=HttpUtility.HtmlEncode(c.nickName)%>：<%=HttpUtility.HtmlEncode(c.content)%></div><% } %></div><% } %>
<div><a href="<%=http_start%>games/chat/book_re.aspx?<%=q%>&amp;nid=stone">聊天</a> | <a href="<%=http_start%>games/rank/book_list.aspx?<%=q%>&amp;nid=stone">排行榜</a><% if (admin) { %> | <a href="ClassConfigAll.aspx?<%=q%>">设置</a><% } %> | <a href="<%=http_start%>games/gamesindex.aspx?<%=q%>">游戏大厅</a></div>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowDown%></div><% } %>
</body></html>
