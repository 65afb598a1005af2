<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.rank.Book_List" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>游戏排行榜</title></head><body>
<h3><%=id == "" ? "全部游戏" : HttpUtility.HtmlEncode(GamesClassManager.Tool.GetGameCN(id))%>排行榜</h3>
<div><a href="book_list.aspx?<%=q%>&amp;nid=<%=HttpUtility.UrlEncode(id)%>&amp;type=0">按次数</a> | <a href="book_list.aspx?<%=q%>&amp;nid=<%=HttpUtility.UrlEncode(id)%>&amp;type=1">按赢币</a></div>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% if (listVo != null) { foreach (var r in listVo) { %>
<div><%=index + kk++%>. <%=HttpUtility.HtmlEncode(r.nickname)%>(<%=r.userid%>) <%=id == "" ? "[" + HttpUtility.HtmlEncode(GamesClassManager.Tool.GetGameCN(r.gameen)) + "] " : ""%>次数:<%=r.rankTimes%> 赢币:<%=r.rankMoney%></div>
<% } } %>
<%=linkURL%>
<div><% if (id != "") { %><a href="<%=http_start%>games/<%=HttpUtility.UrlEncode(id)%>/index.aspx?<%=q%>">返回<%=HttpUtility.HtmlEncode(GamesClassManager.Tool.GetGameCN(id))%></a> | <% } %><a href="<%=http_start%>games/gamesindex.aspx?<%=q%>">游戏大厅</a></div>
</body></html>
