<%@ Control Language="C#" %> 
<%@ Import Namespace="ValtaLor.Model" %> 
<%@ Import Namespace="ValtaLor.DAL" %> 
<%@ Import Namespace="ValtaLor.Business" %> 
 
<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>下载排行 - ValtaLor软件下载 - 软件下载</title>
<meta name="keywords" content="软件,下载" />
<meta name="description" content="ValtaLor软件下载站" />
<link href="/Inc/front.css" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="/Inc/jquery-1.3.2.min.js"></script>
<script type="text/javascript" src="/Inc/front.js"></script>
</head>
<body>
<div id="top"><span id="loginBox"></span></div>
<div id="header">
  <h1 class="logo"><a href="/">ValtaLor软件下载</a></h1>
  <form class="search" action="/Soft/SoftList.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>" method="get">
    <input type="text" name="keyWords" class="keywords" /> <input type="submit" value="搜索" /><br />
    <span class="hottags">热门搜索：<%= new ValtaLor.Business.StaticPage().getHotTags() %></span>
  </form>
</div>
<div id="nav"><a href="/">首页</a> <%=new ValtaLor.Business.StaticPage().getTopclass()%><a href="/Soft/Sort.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>">软件分类</a> <a href="/Soft/NewSoft.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>">最近更新</a> <a href="/Soft/TopSoft.<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>">下载排行</a></div>
<div id="main" class="wide">
  <h2>下载排行</h2>
<%= new ValtaLor.Business.StaticPage().TopSoftList() %>
</div>
<div id="footer">Copyright © ValtaLor <a href="mailto:admin@localhost">联系我们</a></div>
</body>
</html>
 
