<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.ball.help" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>足球竞猜玩法说明</title></head><body>
<h3>足球竞猜玩法说明</h3>
<div>per：<%=HttpUtility.HtmlEncode(per)%></div>
<div>封盘：开赛(滚球为滚球截止时间)前<%=HttpUtility.HtmlEncode(second)%>秒停止投注。</div>
<div>进入比赛页面后，赔率为你锁定120秒，请在120秒内下注。</div>
<h4>玩法</h4>
<div>上下盘(让球)：压主队或客队。主队让球时主队进球数减去让球数与客队比；受让时加上。赢：返还本金+本金×赔率；与盘口打平(走盘)：退回本金；输：无。</div>
<div>1/4盘(如平手/半球、半球/一球)：本金一半按较小的盘口、一半按较大的盘口结算，所以会有赢一半、输一半。</div>
<div>大小球：全场总进球数与大小球盘口比，压大球进球数大于盘口为赢，压小球小于盘口为赢，等于盘口退回本金；1/4盘同上各算一半。赢：返还本金+本金×赔率。</div>
<div>标准盘(主胜/平/客胜，仅中文盘)：猜中返还本金×赔率(赔率已含本金)，猜错无。</div>
<div>比赛作废：所有投注退回本金。滚球中赛果确认时刻之后的投注退回本金。</div>
<div>串串(过关)：在多场比赛各选一种玩法，所选场次全部结算后，奖金 = 本金 × 各场每注返还倍数相乘(赢为1+赔率或标准盘赔率，走盘或作废为1，赢一半/输一半按一半算，输为0)。</div>
<div>结算后到兑奖页面领取奖金和退款。</div>
<div><a href="ball_list.aspx?<%=q%>">赛事</a> | <a href="index.aspx?<%=q%>">返回</a></div>
</body></html>
