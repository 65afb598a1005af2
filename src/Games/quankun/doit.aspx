<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.quankun.doit" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>乾坤宝投注</title></head><body>
<h3>乾坤宝 - 第<%=bookVo.periodID%>期</h3>
<% if (INFO == "OK") { %><div id="result">投注成功：<%=addVo.typesName%> <%=addVo.myMoney%> <%=siteVo.sitemoneyname%></div>
<% } else if (INFO == "NUMBER") { %><div id="result">投注金额须在 <%=min%> 至 <%=max%> 之间！</div>
<% } else if (INFO == "NOMONEY") { %><div id="result">你的<%=siteVo.sitemoneyname%>不够 <%=mymoney%>！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div>离开奖还有 <%=leftTime%> 秒。奖池 <%=tol%>。每注 <%=min%> 至 <%=max%> <%=siteVo.sitemoneyname%>，赔付比例 <%=per%>%<% if (cou > 0) { %>，每期最多 <%=cou%> 注<% } %><% if (MaxMoney != "0") { %>，每期最多投 <%=MaxMoney%><% } %>。你有 <%=userVo.money%> <%=siteVo.sitemoneyname%></div>
<form method="post" action="doit.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="id" value="<%=id%>"/>
<div>点数：<select name="myquankun"><% for (int i = 1; i <= 6; i++) { %><option value="<%=i%>"<%=myquankun == i.ToString() ? " selected=\"selected\"" : ""%>><%=i%>点</option><% } %></select></div>
<div>金额：<input name="mymoney" value="<%=HttpUtility.HtmlEncode(mymoney)%>"/></div>
<input type="submit" value="投注"/>
</form>
<div><a href="book_list.aspx?<%=q%>&amp;touserid=<%=userid%>&amp;toid=<%=id%>">我本期的投注</a> | <a href="index.aspx?<%=q%>">返回乾坤宝</a></div>
</body></html>
