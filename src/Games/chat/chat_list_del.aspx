<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.games.chat.chat_list_del" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>删除聊天记录</title></head><body>
<h3><%=HttpUtility.HtmlEncode(bookVo.clan_name)%> 删除聊天记录</h3>
<% if (INFO == "OK") { %><div id="info">删除成功！</div>
<% } else if (INFO != "") { %><div class="error"><%=HttpUtility.HtmlEncode(INFO)%></div>
<% } else { %><div>确定删除这条聊天记录吗？<a href="chat_list_del.aspx?<%=q%>&amp;action=godel&amp;id=<%=id%>&amp;delid=<%=HttpUtility.UrlEncode(delid)%>&amp;page=<%=HttpUtility.UrlEncode(page)%>">确定删除</a></div><% } %>
<div><a href="<%=http_start%>clan/chat_list.aspx?<%=q%>&amp;id=<%=id%>&amp;page=<%=HttpUtility.UrlEncode(page)%>">返回聊天室</a></div>
</body></html>
