<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.happyTen.info" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string[] cfg = (configVo == null ? "" : configVo.config).Split('|');
   Func<int, string> o = i => i < cfg.Length ? cfg[i] : ""; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>快乐十分玩法说明</title></head><body>
<h3>快乐十分玩法说明</h3>
<div>每期从 01-20 中开出 8 个不同号码，每 <%=HttpUtility.HtmlEncode(second)%> 分钟一期。中奖按赔率赔付，再乘以返奖比例 <%=HttpUtility.HtmlEncode(per)%>%。中奖后到兑奖页领奖。</div>
<ul>
<li>选一数投(1赔<%=o(1)%>)：选 1 个号码，等于开出的第 1 个号码即中；可一次选多个号码，每个号码一注。</li>
<li>选一红投(1赔<%=o(2)%>)：选红号 19 或 20，开出的第 1 个号码是 19 或 20 即中；每个号码一注。</li>
<li>任选二(1赔<%=o(3)%>)：选 2 个号码，都在开出的 8 个号码中即中。</li>
<li>选二连组(1赔<%=o(4)%>)：选 2 个号码，开出时前后相连(顺序不限)即中。</li>
<li>选二连直(1赔<%=o(5)%>)：选 2 个号码，按所选顺序前后相连开出即中。</li>
<li>任选三(1赔<%=o(6)%>)：选 3 个号码，都在开出的 8 个号码中即中。</li>
<li>选三前组(1赔<%=o(13)%>)：选 3 个号码，正是开出的前 3 个号码(顺序不限)即中。</li>
<li>选三前直(1赔<%=o(14)%>)：选 3 个号码，按顺序正是开出的前 3 个号码即中。</li>
<li>任选四(1赔<%=o(15)%>)：选 4 个号码，都在开出的 8 个号码中即中。</li>
<li>任选五(1赔<%=o(16)%>)：选 5 个号码，都在开出的 8 个号码中即中。</li>
</ul>
<div><a href="index.aspx?<%=q%>">返回快乐十分</a></div>
</body></html>
