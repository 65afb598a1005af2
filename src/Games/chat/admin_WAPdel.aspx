<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.games.chat.admin_WAPdel" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>删除聊天</title></head><body>
<h3>删除聊天</h3>
<% if (INFO == "OK") { %><div id="info">删除成功！</div>
<% } else if (INFO != "") { %><div class="error"><%=HttpUtility.HtmlEncode(INFO)%></div>
<% } else { %><div>确定删除这条聊天吗？<a href="admin_WAPdel.aspx?<%=q%>&amp;action=godel&amp;id=<%=HttpUtility.UrlEncode(id)%>&amp;page=<%=HttpUtility.UrlEncode(page)%>">确定删除</a></div><% } %>
<div><a href="admin_userlistWAP.aspx?<%=q%>&amp;page=<%=HttpUtility.UrlEncode(page)%>">返回聊天管理</a></div>
</body></html>
