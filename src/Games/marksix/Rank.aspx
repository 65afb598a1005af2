<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.marksix.Rank" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩说明</title></head><body>
<h3>六合彩说明</h3>
<div>每期开出6个正码和1个特码(01-49)。下注后等管理员开奖结算，中奖的注单到兑奖页领奖。</div>
<div><a href="NumberInfo.aspx?<%=q%>">号码属性</a> | <a href="Rank_list.aspx?<%=q%>">排行榜</a> | <a href="index.aspx?<%=q%>">返回六合彩</a></div>
</body></html>
