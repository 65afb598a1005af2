<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.marksix.index" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩</title></head><body>
<h3>六合彩</h3>
<% if (lastVo != null) { %><div id="last">第<%=lastVo.period%>期开奖：<%=lastVo.ball1%> <%=lastVo.ball2%> <%=lastVo.ball3%> <%=lastVo.ball4%> <%=lastVo.ball5%> <%=lastVo.ball6%> 特码 <%=lastVo.ballTeMa%></div><% } %>
<% if (bookVo != null) { string b = "doit.aspx?" + q + "&amp;id=" + bookVo.id + "&amp;myMarkSix="; %>
<div id="open">第<%=bookVo.period%>期 开奖时间 <%=bookVo.OpenTime%></div>
<div>下注：<a href="<%=b%>9">特码</a> | <a href="<%=b%>10">正码</a> | <a href="<%=b%>11">平特肖</a> | <a href="<%=b%>12">特肖</a> | <a href="<%=b%>13">五行</a> | <a href="<%=b%>14">色波</a> | <a href="<%=b%>17">特码单双</a> | <a href="<%=b%>18">特码大小</a>
| <a href="<%=b%>19">二全中</a> | <a href="<%=b%>20">三中二(含三中)</a> | <a href="<%=b%>21">三中二</a> | <a href="<%=b%>51">特串</a> | <a href="<%=b%>52">平特尾</a> | <a href="<%=b%>53">特尾</a> | <a href="<%=b%>54">特头</a>
| <a href="<%=b%>55">家禽野兽</a> | <a href="<%=b%>56">六肖</a> | <a href="<%=b%>57">半波</a> | <a href="<%=b%>58">合数单双</a> | <a href="<%=b%>59">合数大小</a></div>
<% } else { %><div id="open">暂无开放下注的一期。</div><% } %>
<div><a href="book_list.aspx?<%=q%>">历史开奖</a> | <a href="book_list_bet.aspx?<%=q%>">投注记录</a> | <a href="book_list_bet.aspx?<%=q%>&amp;touserid=<%=userid%>">我的投注</a> | <a href="book_list_win.aspx?<%=q%>">中奖记录</a> | <a href="book_user_win.aspx?<%=q%>">我要兑奖</a></div>
<div><a href="Rank_list.aspx?<%=q%>&amp;type=1">排行榜</a> | <a href="randNum.aspx?<%=q%>">随机选号</a> | <a href="NumberInfo.aspx?<%=q%>">号码属性</a> | <a href="Rank.aspx?<%=q%>">说明</a></div>
<div>管理：<a href="admin_bet.aspx?<%=q%>">期数管理</a> | <a href="book_add.aspx?<%=q%>">开新一期</a> | <a href="Rank_list_back.aspx?<%=q%>">排行返利</a> | <a href="ClassConfigAll.aspx?<%=q%>">设置</a></div>
<div><a href="<%=http_start%>games/gamesindex.aspx?<%=q%>">游戏大厅</a></div>
</body></html>
