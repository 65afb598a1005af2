<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.apple.doit" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>苹果机下注</title></head><body>
<h3>苹果机 第 <%=id%> 期下注</h3>
<% if (INFO == "OK") { %>
<div id="result">下注成功：<%=addVo.typesName%> <%=addVo.myMultiple%> 倍，共 <%=addVo.myMoney%> <%=siteVo.sitemoneyname%>。</div>
<% } else if (INFO == "NUMBER") { %>
<div id="result">倍数须在 <%=min%> 到 <%=max%> 之间。</div>
<% } else if (INFO == "NOMONEY") { %>
<div id="result">你的<%=siteVo.sitemoneyname%>不够 <%=mymoney%>。</div>
<% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div>离开奖还有 <%=leftTime%> 秒；每倍 <%=every%> <%=siteVo.sitemoneyname%>，倍数 <%=min%>-<%=max%><% if (cou != 0) { %>，每期最多 <%=cou%> 注<% } %><% if (MaxMoney != "0") { %>，每期最多投 <%=MaxMoney%><% } %><% if (MaxPayMoney != "0") { %>，每种玩法最多投 <%=MaxPayMoney%><% } %>；你有 <%=userVo.money%> <%=siteVo.sitemoneyname%></div>
<form method="post" action="doit.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="id" value="<%=id%>"/>
<div><% foreach (long t in new long[] { 1, 2, 4, 6, 8, 10, 12, 14 }) { %><label><input type="radio" name="myapple" value="<%=t%>"<%=myapple == t.ToString() ? " checked=\"checked\"" : ""%>/><%=GamesClassManager.Tool.GetAppleCN(t, 1)%></label> <% } %></div>
<div>倍数：<input name="mymultiple" value="<%=HttpUtility.HtmlAttributeEncode(mymultiple)%>"/> <input type="submit" value="下注"/></div>
</form>
<div><a href="book_list.aspx?<%=q%>&amp;touserid=<%=userid%>&amp;toid=<%=id%>">我本期的投注</a> | <a href="index.aspx?<%=q%>">返回苹果机</a></div>
</body></html>
