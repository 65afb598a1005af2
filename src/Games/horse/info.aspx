<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.horse.info" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>赛马场规则</title></head><body>
<h3>赛马场规则</h3>
<div id="rules">每 <%=second%> 分钟开一期，六匹马赛跑，每期开出一匹获胜的马。猜中获胜的马，按该马的赔率赢回：投注额×赔率×<%=per%>%。最后10秒不能投注。</div>
<div><a href="index.aspx?<%=q%>">返回赛马场</a></div>
</body></html>
