<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.gamesAdmin00" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>游戏管理(超级管理)</title></head><body>
<h3><%=HttpUtility.HtmlEncode(classVo.classname)%> - 游戏管理(超级管理)</h3>
<div>游戏设置：</div>
<div><a href="egg/ClassConfigAll.aspx?<%=q%>&amp;backtype=1">砸金蛋</a></div>
<div><a href="apple/ClassConfigAll.aspx?<%=q%>&amp;backtype=1">苹果机</a></div>
<div><a href="touzi/ClassConfigAll.aspx?<%=q%>&amp;backtype=1">骰子</a></div>
<div><a href="horse/ClassConfigAll.aspx?<%=q%>&amp;backtype=1">赛马场</a></div>
<div><a href="quankun/ClassConfigAll.aspx?<%=q%>&amp;backtype=1">乾坤宝</a></div>
<div><a href="stone/ClassConfigAll.aspx?<%=q%>&amp;backtype=1">石头</a></div>
<div><a href="shoot/ClassConfigAll.aspx?<%=q%>&amp;backtype=1">射门</a></div>
<div><a href="war/ClassConfigAll.aspx?<%=q%>&amp;backtype=1">军团</a></div>
<div><a href="chuiniu/ClassConfigAll.aspx?<%=q%>&amp;backtype=1">吹牛</a></div>
<div><a href="marksix/ClassConfigAll.aspx?<%=q%>&amp;backtype=1">六合彩</a></div>
<div><a href="happyTen/ClassConfigAll.aspx?<%=q%>&amp;backtype=1">快乐十分</a></div>
<div><a href="waBao/ClassConfigAll.aspx?<%=q%>&amp;backtype=1">挖宝</a></div>
<div><a href="ball/ClassConfigAll.aspx?<%=q%>&amp;backtype=1">足球竞猜</a></div>
<div>幸运28 无需设置（进入游戏时自动生成默认配置）。</div>
<div><a href="admin_WAPadvertise.aspx?<%=q%>">游戏大厅广告</a> | <a href="chat/admin_userlistWAP00.aspx?<%=q%>">所有网站聊天管理</a> | <a href="chat/admin_userlistWAP.aspx?<%=q%>">本站聊天管理</a> | <a href="rank/book_list.aspx?<%=q%>">排行榜</a></div>
<div><a href="gamesindex.aspx?<%=q%>">游戏大厅</a></div>
</body></html>
