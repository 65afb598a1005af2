<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.apple.info" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>苹果机规则</title></head><body>
<h3>苹果机规则</h3>
<div>每 <%=second%> 分钟开奖一期，开出 14 种图案之一；押中的图案按其赔率乘倍数得币，再按 <%=per%>% 返还。</div>
<div>每注倍数 <%=min%> 到 <%=max%> 倍，每倍 <%=every%>。</div>
<div>押“<%=GamesClassManager.Tool.GetAppleCN(2, 1)%>”这样的一注，开出其中任一图案都算押中。</div>
<div><a href="index.aspx?<%=q%>">返回苹果机</a></div>
</body></html>
