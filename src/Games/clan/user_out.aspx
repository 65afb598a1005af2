<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.games.clan.user_out" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>退出家族</title></head><body>
<h3>退出家族</h3>
<% if (INFO == "OK") { %><div id="info">你已退出家族！</div>
<% } else if (INFO != "") { %><div class="error"><%=HttpUtility.HtmlEncode(INFO)%></div>
<% } else { %><div>确定退出此家族吗？<a href="user_out.aspx?<%=q%>&amp;action=godel&amp;id=<%=HttpUtility.UrlEncode(id)%>">确定退出</a></div><% } %>
<div><a href="<%=http_start%>clan/my.aspx?<%=q%>&amp;id=<%=HttpUtility.UrlEncode(id)%>">返回家族</a> | <a href="<%=http_start%>clan/main.aspx?<%=q%>">家族首页</a></div>
</body></html>
