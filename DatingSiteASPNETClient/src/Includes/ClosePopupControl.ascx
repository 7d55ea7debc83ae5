<%@ Control Language="C#" %>
<%-- Shown by a popup page once its work is done: closes the popup window. --%>
<script type="text/javascript">window.close();</script>
