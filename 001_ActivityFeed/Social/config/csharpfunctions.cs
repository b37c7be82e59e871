// Script helpers the page gets before its stylesheet: calls into the feed control.
function openLink(url) { window.external.OpenFileInBrowser(url); return false; }
