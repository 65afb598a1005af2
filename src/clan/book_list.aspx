<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.Book_List" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>家族排行</title></head><body>
<h3>家族排行</h3>
<div>排序：<a href="book_list.aspx?<%=q%>&amp;type=0">最新</a> | <a href="book_list.aspx?<%=q%>&amp;type=1">人数</a> | <a href="book_list.aspx?<%=q%>&amp;type=2">积分</a></div>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% if (listVo != null) { foreach (var c in listVo) { %><div class="clan"><%=index + kk++%>.<a href="my.aspx?<%=q%>&amp;id=<%=c.id%>"><%=HttpUtility.HtmlEncode(c.clan_name)%></a> 人数:<%=c.clan_memberCount%> 积分:<%=c.clan_mark%></div><% } } %>
<%=linkURL%>
<div><a href="main.aspx?<%=q%>">家族首页</a></div>
</body></html>
