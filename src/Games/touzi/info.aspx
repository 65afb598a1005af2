<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.touzi.info" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>骰子规则</title></head><body>
<h3>骰子规则</h3>
<div>每期掷三颗骰子。押<%=GamesClassManager.Tool.GetTouziTypeCN(1)%>：点数和 11-17；押<%=GamesClassManager.Tool.GetTouziTypeCN(2)%>：点数和 4-10；押<%=GamesClassManager.Tool.GetTouziTypeCN(3)%>：点数和为单；押<%=GamesClassManager.Tool.GetTouziTypeCN(4)%>：点数和为双；押<%=GamesClassManager.Tool.GetTouziTypeCN(5)%>：三颗点数相同（开出<%=GamesClassManager.Tool.GetTouziTypeCN(5)%>时只有<%=GamesClassManager.Tool.GetTouziTypeCN(5)%>算中）。</div>
<div>押中按投币×赔率得币，再乘返还比例(%)：<span id="per"><%=per%></span></div>
<div><a href="index.aspx?<%=q%>">返回骰子</a></div>
</body></html>
