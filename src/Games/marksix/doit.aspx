<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.marksix.doit" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string[] signs = GamesClassManager.Tool.MarkSixSigns;
   string[] options = null;
   if (myMarkSix == "13") options = new[] { "金", "木", "水", "火", "土" };
   else if (myMarkSix == "14") options = new[] { "红", "绿", "蓝" };
   else if (myMarkSix == "17") options = new[] { "单", "双" };
   else if (myMarkSix == "18") options = new[] { "大", "小" };
   else if (myMarkSix == "52" || myMarkSix == "53") options = new[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
   else if (myMarkSix == "54") options = new[] { "0", "1", "2", "3", "4" };
   else if (myMarkSix == "55") options = new[] { "家禽", "野兽" };
   else if (myMarkSix == "57") options = new[] { "红单", "红双", "绿单", "绿双", "蓝单", "蓝双" };
   else if (myMarkSix == "58") options = new[] { "合单", "合双" };
   else if (myMarkSix == "59") options = new[] { "合大", "合小" };
   bool multi = myMarkSix == "9" || myMarkSix == "10" || myMarkSix == "11" || myMarkSix == "12" || myMarkSix == "56";
   bool bySign = myMarkSix == "11" || myMarkSix == "12" || myMarkSix == "56";
   string typeName = BralaRia.ClassManager.Tool.WapTool.IsNumeric(myMarkSix) ? GamesClassManager.Tool.MarkSix_TypeName(long.Parse(myMarkSix)) : "";
   string hidden = "<input type=\"hidden\" name=\"id\" value=\"" + HttpUtility.HtmlAttributeEncode(id) + "\"/><input type=\"hidden\" name=\"myMarkSix\" value=\"" + HttpUtility.HtmlAttributeEncode(myMarkSix) + "\"/>"; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩下注</title></head><body>
<h3>六合彩 - <%=typeName%></h3>
<div id="last">上期(第<%=lastVo.period%>期)：<%=lastVo.ball1%> <%=lastVo.ball2%> <%=lastVo.ball3%> <%=lastVo.ball4%> <%=lastVo.ball5%> <%=lastVo.ball6%> 特码 <%=lastVo.ballTeMa%></div>
<div id="book">第<%=bookVo.period%>期(<%=HttpUtility.HtmlEncode(bookVo.years)%>年) 开奖时间 <%=bookVo.OpenTime%>，离开奖还有 <%=leftTime%> 秒，开奖前 <%=endTimes%> 分钟停止下注</div>
<div>每注 <%=min%>-<%=max%> <%=siteVo.sitemoneyname%>，赢家得 <%=per%>%<% if (cou > 0) { %>，每期最多下 <%=cou%> 注<% } %><% if (MaxMoney != "0") { %>，每期最多投 <%=MaxMoney%><% } %><% if (MaxPayMoney != "0") { %>，每种玩法最多投 <%=MaxPayMoney%><% } %>。我的<%=siteVo.sitemoneyname%>：<%=userVo.money%></div>
<% if (INFO == "OK") { %><div id="result">下注成功！<%=GamesClassManager.Tool.MarkSix_TypeName(long.Parse(myMarkSix))%>：<%=HttpUtility.HtmlEncode(content)%>，共 <%=num%> 注，每注 <%=HttpUtility.HtmlEncode(mymoney)%>。</div>
<% } else if (INFO == "NOMONEY") { %><div id="result">你的<%=siteVo.sitemoneyname%>不够 <%=num%> 注 × <%=HttpUtility.HtmlEncode(mymoney)%>。</div>
<% } else if (INFO == "NUMBER") { %><div id="result">请选好号码，每注须在 <%=min%>-<%=max%> 之间。</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<% if (multi) { %>
<form method="post" action="doit.aspx?<%=q%>"><input type="hidden" name="action" value="sel"/><%=hidden%><input type="hidden" name="selurl" value="<%=HttpUtility.HtmlAttributeEncode(selurl)%>"/>
<% if (bySign) { %>选生肖：<select name="selcontent"><% foreach (string s in signs) { %><option><%=s%></option><% } %></select><% } else { %>选号码(1-49)：<input name="selcontent"/><% } %>
<input type="submit" value="加入"/></form>
<div id="sel">已选：<%=HttpUtility.HtmlEncode(selurl.TrimStart(','))%>（<%=num%>注）<a href="doit.aspx?<%=q%>&amp;id=<%=HttpUtility.UrlEncode(id)%>&amp;myMarkSix=<%=HttpUtility.UrlEncode(myMarkSix)%>">重选</a></div>
<form method="post" action="doit.aspx?<%=q%>"><input type="hidden" name="action" value="gomod"/><%=hidden%><input type="hidden" name="content" value="<%=HttpUtility.HtmlAttributeEncode(selurl)%>"/>
每注：<input name="mymoney" value="<%=min%>"/> <input type="submit" value="下注"/></form>
<% } else if (options != null) { %>
<form method="post" action="doit.aspx?<%=q%>"><input type="hidden" name="action" value="gomod"/><%=hidden%>
选择：<select name="content"><% foreach (string s in options) { %><option><%=s%></option><% } %></select>
每注：<input name="mymoney" value="<%=min%>"/> <input type="submit" value="下注"/></form>
<% } else if (myMarkSix == "19" || myMarkSix == "51" || myMarkSix == "20" || myMarkSix == "21") { %>
<form method="post" action="doit.aspx?<%=q%>"><input type="hidden" name="action" value="gomod"/><%=hidden%>
号码(<%=myMarkSix == "19" || myMarkSix == "51" ? "两个，如 5,18" : "三个，如 5,18,33"%>)：<input name="content"/>
每注：<input name="mymoney" value="<%=min%>"/> <input type="submit" value="下注"/></form>
<% } %>
<div><a href="book_list_bet.aspx?<%=q%>&amp;touserid=<%=userid%>">我的投注</a> | <a href="index.aspx?<%=q%>">返回六合彩</a></div>
</body></html>
