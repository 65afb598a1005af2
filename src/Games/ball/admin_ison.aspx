<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.admin_ison" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>滚球设置</title></head><body>
<h3>滚球：<%=HttpUtility.HtmlEncode(bookVo.p_one)%> VS <%=HttpUtility.HtmlEncode(bookVo.p_two)%></h3>
<% if (INFO == "OK") { %><div id="info">已设为滚球！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<form method="post" action="admin_ison.aspx?<%=q%>">
<input type="hidden" name="action" value="add"/><input type="hidden" name="id" value="<%=id%>"/><input type="hidden" name="ptype" value="<%=ptype%>"/>
滚球截止时间：<input name="onceTime" value="<%=DateTime.Now.AddMinutes(90).ToString("yyyy-MM-dd HH:mm")%>"/> <input type="submit" value="设为滚球"/>
</form>
<div><a href="admin_book_list.aspx?<%=q%>">赛事管理</a></div>
</body></html>
