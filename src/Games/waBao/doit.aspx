<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.waBao.doit" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string[] names = { "", "大小", "和值9-12", "和值8/13", "和值7/14", "和值6/15", "和值5/16", "", "", "", "", "", "", "和值4/17", "对子", "豹子", "任意豹子", "单双" };
   int t; string tname = int.TryParse(mywaBao, out t) && t > 0 && t < names.Length ? names[t] : HttpUtility.HtmlEncode(mywaBao);
   string[][] picks = { null, new[] { "1", "2" }, new[] { "9", "10", "11", "12" }, new[] { "8", "13" }, new[] { "7", "14" }, new[] { "6", "15" }, new[] { "5", "16" },
       null, null, null, null, null, null, new[] { "4", "17" }, new[] { "1", "2", "3", "4", "5", "6" }, new[] { "1", "2", "3", "4", "5", "6" }, null, new[] { "1", "2" } };
   string[] labels = t == 1 ? new[] { "大", "小" } : t == 17 ? new[] { "单", "双" } : null;
   string here = "doit.aspx?" + q + "&amp;id=" + HttpUtility.UrlEncode(id) + "&amp;mywaBao=" + HttpUtility.UrlEncode(mywaBao); %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>挖宝下注</title></head><body>
<h3>挖宝 第<%=bookVo.period%>期 - <%=tname%></h3>
<div>还剩 <%=leftTime%> 秒开宝。每注 <%=min%>-<%=max%> <%=siteVo.sitemoneyname%><% if (cou > 0) { %>，每期最多 <%=cou%> 注<% } %><% if (MaxMoney != "0") { %>，每期最多 <%=MaxMoney%><% } %><% if (MaxPayMoney != "0") { %>，每种玩法每期最多 <%=MaxPayMoney%><% } %>。你有 <%=userVo.money%> <%=siteVo.sitemoneyname%></div>
<% if (INFO == "OK") { %><div id="result">下注成功！第<%=bookVo.period%>期 <%=tname%>，<%=num%> 注，每注 <%=HttpUtility.HtmlEncode(mymoney)%></div>
<% } else if (INFO == "NOMONEY") { %><div id="result">你的<%=siteVo.sitemoneyname%>不够！</div>
<% } else if (INFO == "NUMBER") { %><div id="result">请选择下注内容，并输入 <%=min%>-<%=max%> 之间的下注金额！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<% if (t > 0 && t < picks.Length && picks[t] != null) { %>
<div>选择：<% for (int k = 0; k < picks[t].Length; k++) { %><a href="<%=here%>&amp;action=sel&amp;selurl=<%=HttpUtility.UrlEncode(selurl)%>&amp;selcontent=<%=picks[t][k]%>"><%=labels != null ? labels[k] : picks[t][k]%></a> <% } %></div>
<div>已选：<%=HttpUtility.HtmlEncode(selurl.TrimStart(','))%>(<%=num%>注) <a href="<%=here%>">重选</a></div>
<% } %>
<form method="post" action="<%=here%>">
<input type="hidden" name="action" value="gomod"/>
<% if (t == 16) { %><input type="hidden" name="content" value="1"/><div>押任意豹子(三个骰子相同)</div>
<% } else { %><div>所选(逗号分开<%=labels != null ? "，1" + labels[0] + " 2" + labels[1] : ""%>)：<input name="content" value="<%=HttpUtility.HtmlEncode(selurl.TrimStart(','))%>"/></div><% } %>
<div>每注金额：<input name="mymoney" value="<%=HttpUtility.HtmlEncode(mymoney)%>"/></div>
<input type="submit" value="下注"/>
</form>
<div><a href="index.aspx?<%=q%>">返回挖宝</a> | <a href="info.aspx?<%=q%>">玩法说明</a></div>
</body></html>
