<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.happyTen.doit" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string[] names = { "", "选一数投", "选一红投", "任选二", "选二连组", "选二连直", "任选三", "", "", "", "", "", "", "选三前组", "选三前直", "任选四", "任选五" };
   int t; string tname = int.TryParse(myhappyTen, out t) && t > 0 && t < names.Length ? names[t] : HttpUtility.HtmlEncode(myhappyTen);
   string here = "doit.aspx?" + q + "&amp;id=" + HttpUtility.UrlEncode(id) + "&amp;myhappyTen=" + HttpUtility.UrlEncode(myhappyTen); %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>快乐十分下注</title></head><body>
<h3>快乐十分 第<%=bookVo.period%>期 - <%=tname%></h3>
<div>还剩 <%=leftTime%> 秒开奖。每注 <%=min%>-<%=max%> <%=siteVo.sitemoneyname%><% if (cou > 0) { %>，每期最多 <%=cou%> 注<% } %><% if (MaxMoney != "0") { %>，每期最多 <%=MaxMoney%><% } %><% if (MaxPayMoney != "0") { %>，每种玩法每期最多 <%=MaxPayMoney%><% } %>。你有 <%=userVo.money%> <%=siteVo.sitemoneyname%></div>
<% if (INFO == "OK") { %><div id="result">下注成功！第<%=bookVo.period%>期 <%=tname%>：<%=HttpUtility.HtmlEncode(content)%>，每注 <%=HttpUtility.HtmlEncode(mymoney)%></div>
<% } else if (INFO == "NOMONEY") { %><div id="result">你的<%=siteVo.sitemoneyname%>不够！</div>
<% } else if (INFO == "NUMBER") { %><div id="result">请选号码，并输入 <%=min%>-<%=max%> 之间的下注金额！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div>选号(01-20)：<% for (int n = 1; n <= 20; n++) { %><a href="<%=here%>&amp;action=sel&amp;selurl=<%=HttpUtility.UrlEncode(selurl)%>&amp;selcontent=<%=n.ToString("00")%>"><%=n.ToString("00")%></a> <% } %></div>
<div>已选：<%=HttpUtility.HtmlEncode(selurl.TrimStart(','))%>(<%=num%>个) <a href="<%=here%>">重选</a></div>
<form method="post" action="<%=here%>">
<input type="hidden" name="action" value="gomod"/>
<div>号码(逗号分开)：<input name="content" value="<%=HttpUtility.HtmlEncode(selurl.TrimStart(','))%>"/></div>
<div>每注金额：<input name="mymoney" value="<%=HttpUtility.HtmlEncode(mymoney)%>"/></div>
<input type="submit" value="下注"/>
</form>
<div><a href="index.aspx?<%=q%>">返回快乐十分</a> | <a href="info.aspx?<%=q%>">玩法说明</a></div>
</body></html>
