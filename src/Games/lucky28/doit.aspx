<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.lucky28.doit" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>幸运28投注</title></head><body>
<h3>幸运28 第<%=bookVo.periodID%>期投注</h3>
<% if (INFO == "OK") { %><div id="result">投注成功！共 <%=num%> 注：<%=HttpUtility.HtmlEncode(content)%>，每注 <%=mymoney%> <%=siteVo.sitemoneyname%>。</div>
<% } else if (INFO == "NUMBER") { %><div id="result">每注投注额须在 <%=min%> 到 <%=max%> 之间！</div>
<% } else if (INFO == "NOMONEY") { %><div id="result">你的<%=siteVo.sitemoneyname%>不够！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div>还有 <%=leftTime%> 秒开奖，奖池 <%=tol%>，每注 <%=min%>-<%=max%>，每期最多 <%=cou%> 注<% if (MaxMoney != "0") { %>、<%=MaxMoney%> <%=siteVo.sitemoneyname%><% } %>，我的<%=siteVo.sitemoneyname%>：<%=userVo.money%></div>
<div>选号：<% for (int n = 0; n <= 27; n++) { %><a href="doit.aspx?<%=q%>&amp;id=<%=id%>&amp;action=sel&amp;selurl=<%=HttpUtility.UrlEncode(selurl)%>&amp;selcontent=<%=n%>"><%=n%></a> <% } %>
<a href="doit.aspx?<%=q%>&amp;id=<%=id%>&amp;action=sel&amp;selurl=<%=HttpUtility.UrlEncode(selurl)%>&amp;selcontent=<%=mylucky28%>">机选(<%=mylucky28%>)</a> <a href="doit.aspx?<%=q%>&amp;id=<%=id%>">清空</a></div>
<form method="post" action="doit.aspx?<%=q%>&amp;id=<%=id%>">
<input type="hidden" name="action" value="gomod"/>
<div>已选 <%=num%> 个号码：<input name="content" value="<%=HttpUtility.HtmlAttributeEncode(selurl)%>"/></div>
<div>每注：<input name="mymoney" value="<%=min%>"/> <input type="submit" value="投注"/></div>
</form>
<form method="post" action="doit.aspx?<%=q%>&amp;id=<%=id%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="types" value="1"/>
<div>连号(如 10-15)：<input name="content2"/> 每注：<input name="mymoney2" value="<%=min%>"/> <input type="submit" value="投注"/></div>
</form>
<div><a href="index.aspx?<%=q%>">返回幸运28</a> | <a href="book_list.aspx?<%=q%>&amp;touserid=<%=userid%>&amp;toid=<%=id%>">我本期的投注</a></div>
</body></html>
