<script language="javascript">document.oncontextmenu = function () { return false; };</script>
