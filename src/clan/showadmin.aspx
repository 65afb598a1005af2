<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.showadmin" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>家族管理员</title></head><body>
<h3><%=HttpUtility.HtmlEncode(bookVo.clan_name)%> 的管理员</h3>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% foreach (var u in listVo) { %><div class="admin"><%=HttpUtility.HtmlEncode(u.nickname)%>(ID:<%=u.userid%>)<%=u.userid == bookVo.createid ? " 族长" : ""%></div><% } %>
<div><a href="my.aspx?<%=q%>&amp;id=<%=id%>">返回家族</a></div>
</body></html>
