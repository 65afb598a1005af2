<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.PageWap" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>游戏大厅</title></head><body>
<h3>游戏大厅</h3>
<div><a href="egg/index.aspx?<%=q%>">砸金蛋</a></div>
<div><a href="apple/index.aspx?<%=q%>">苹果机</a></div>
<div><a href="touzi/index.aspx?<%=q%>">骰子</a></div>
<div><a href="horse/index.aspx?<%=q%>">赛马场</a></div>
<div><a href="quankun/index.aspx?<%=q%>">乾坤宝</a></div>
<div><a href="lucky28/index.aspx?<%=q%>">幸运28</a></div>
<div><a href="stone/index.aspx?<%=q%>">石头</a></div>
<div><a href="shoot/index.aspx?<%=q%>">射门</a></div>
<div><a href="war/index.aspx?<%=q%>">军团</a></div>
<div><a href="marksix/index.aspx?<%=q%>">六合彩</a></div>
<div><a href="happyTen/index.aspx?<%=q%>">快乐十分</a></div>
<div><a href="waBao/index.aspx?<%=q%>">挖宝</a></div>
<div><a href="ball/index.aspx?<%=q%>">足球竞猜</a></div>
<div><a href="<%=http_start%>clan/main.aspx?<%=q%>">家族</a></div>
<div><a href="rank/book_list.aspx?<%=q%>">游戏排行榜</a></div>
</body></html>
