<%@ Page Language="C#" %>
<html>
<head><title>Session expired</title></head>
<body>
<p>Your session has expired. Close this window and log in again.</p>
</body>
</html>
