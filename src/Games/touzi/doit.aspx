<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.touzi.doit" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>骰子下注</title></head><body>
<h3>骰子 第 <%=id%> 期下注</h3>
<% if (INFO == "OK") { %>
<div id="result">下注成功：<%=addVo.typesName%> <%=addVo.myMoney%> <%=siteVo.sitemoneyname%>。</div>
<% } else if (INFO == "NUMBER") { %>
<div id="result">投币须在 <%=min%> 到 <%=max%> 之间。</div>
<% } else if (INFO == "NOMONEY") { %>
<div id="result">你的<%=siteVo.sitemoneyname%>不够 <%=HttpUtility.HtmlEncode(mymoney)%>。</div>
<% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div>离开奖还有 <%=leftTime%> 秒；每注 <%=min%>-<%=max%> <%=siteVo.sitemoneyname%><% if (cou != 0) { %>，每期最多 <%=cou%> 注<% } %><% if (MaxMoney != "0") { %>，每期最多投 <%=MaxMoney%><% } %>；你有 <%=userVo.money%> <%=siteVo.sitemoneyname%></div>
<form method="post" action="doit.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="id" value="<%=id%>"/>
<div><% for (int t = 1; t <= 5; t++) { %><label><input type="radio" name="mytouzi" value="<%=t%>"<%=mytouzi == t.ToString() ? " checked=\"checked\"" : ""%>/><%=GamesClassManager.Tool.GetTouziTypeCN(t)%></label> <% } %></div>
<div>投币：<input name="mymoney" value="<%=HttpUtility.HtmlAttributeEncode(mymoney)%>"/> <input type="submit" value="下注"/></div>
</form>
<div><a href="book_list.aspx?<%=q%>&amp;touserid=<%=userid%>&amp;toid=<%=id%>">我本期的投注</a> | <a href="index.aspx?<%=q%>">返回骰子</a></div>
</body></html>
