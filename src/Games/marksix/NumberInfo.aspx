<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.marksix.NumberInfo" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩号码属性</title></head><body>
<h3>号码属性</h3>
<form method="get" action="NumberInfo.aspx"><input type="hidden" name="siteid" value="<%=siteid%>"/><input type="hidden" name="classid" value="<%=classid%>"/><input type="hidden" name="sid" value="<%=HttpUtility.HtmlAttributeEncode(sid)%>"/>
号码：<input name="num" value="<%=HttpUtility.HtmlAttributeEncode(num)%>"/> <input type="submit" value="查询"/></form>
<div id="list">
<% for (int i = 1; i <= 49; i++) { string n = i.ToString("00"); %>
<div<%=num == n || num == i.ToString() ? " id=\"num\"" : ""%>><%=n%> <%=GamesClassManager.Tool.Good_looking_from_number(configVo.config, n)%> <%=GamesClassManager.Tool.wave_color_from_number(configVo.config, n)%>波 <%=GamesClassManager.Tool.five_elements_from_number(configVo.config, n)%> <%=GamesClassManager.Tool.single_double_from_number(configVo.config, n)%> <%=GamesClassManager.Tool.big_small_from_number(configVo.config, n)%> <%=GamesClassManager.Tool.Poultry_beast_from_number(configVo.config, n)%> <%=GamesClassManager.Tool.Together_single_double_from_number(configVo.config, n)%> <%=GamesClassManager.Tool.Together_big_small_from_number(configVo.config, n)%></div>
<% } %>
</div>
<div><a href="index.aspx?<%=q%>">返回六合彩</a></div>
</body></html>
