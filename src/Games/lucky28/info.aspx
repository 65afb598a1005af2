<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.lucky28.info" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>幸运28规则</title></head><body>
<h3>幸运28游戏规则</h3>
<div>每期开出三个 0-9 的数字，三数之和(0-27)即为开奖号码。</div>
<div>可选一个或多个和值投注，每个号码一注；猜中者按投注额分得奖池，赔付比例 <%=per%>%。</div>
<div>开奖前最后10秒不能投注。</div>
<div><a href="index.aspx?<%=q%>">返回幸运28</a></div>
</body></html>
