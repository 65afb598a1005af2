<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.MarkSix.Rank_list_back" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩排行返利</title></head><body>
<h3>排行返利</h3>
<% if (INFO == "OK") { %><div id="info">返利成功！共 <%=listVo == null ? 0 : listVo.Count%> 人：
<% if (listVo != null) { foreach (var r in listVo) { %><%=HttpUtility.HtmlEncode(r.nickname)%>(<%=r.userid%>) <% } } %></div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<form method="post" action="Rank_list_back.aspx?<%=q%>"><input type="hidden" name="action" value="gomod"/>
<div>排行：<select name="type"><option value="0"<%=type == "0" ? " selected=\"selected\"" : ""%>>次数榜</option><option value="1"<%=type == "1" ? " selected=\"selected\"" : ""%>>赢家榜</option><option value="2"<%=type == "2" ? " selected=\"selected\"" : ""%>>输家榜</option></select></div>
<div>前几名：<input name="num" value="<%=HttpUtility.HtmlAttributeEncode(num)%>"/></div>
<div>返还输赢的百分比：<input name="per" value="<%=HttpUtility.HtmlAttributeEncode(per)%>"/></div>
<div>消息([per]为比例，[money]为金额)：<input name="message" value="<%=HttpUtility.HtmlAttributeEncode(message == "" ? "六合彩排行返利[per]%，得[money]" : message)%>"/></div>
<input type="submit" value="返利"/></form>
<div><a href="Rank_list.aspx?<%=q%>">排行榜</a> | <a href="index.aspx?<%=q%>">返回六合彩</a></div>
</body></html>
