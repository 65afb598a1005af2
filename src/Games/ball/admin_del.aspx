<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.admin_del" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>删除赛事</title></head><body>
<h3>删除：<%=HttpUtility.HtmlEncode(bookVo.p_one)%> VS <%=HttpUtility.HtmlEncode(bookVo.p_two)%></h3>
<% if (INFO == "OK") { %><div id="info">删除成功！</div>
<% } else { %>
<div><a href="admin_del.aspx?<%=q%>&amp;id=<%=id%>&amp;ptype=<%=ptype%>&amp;action=godel">只删除赛事</a> | <a href="admin_del.aspx?<%=q%>&amp;id=<%=id%>&amp;ptype=<%=ptype%>&amp;action=godelall">删除赛事和全部投注</a> (不退还本金)</div>
<% } %>
<div><a href="admin_book_list.aspx?<%=q%>">赛事管理</a></div>
</body></html>
