<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.quankun.info" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>乾坤宝规则</title></head><body>
<h3>乾坤宝规则</h3>
<div id="rules">每 <%=second%> 分钟开一期，每期开出 1 至 6 中的一个点数。猜中点数，按该点数的赔率赢回：投注额×赔率×<%=per%>%，从奖池中支付。最后10秒不能投注。</div>
<div><a href="index.aspx?<%=q%>">返回乾坤宝</a></div>
</body></html>
