// The page's menu bar: each button hides or shows the activities of one kind (CSS class) and
// tells the feed control, which keeps the hidden classes for the next page.
function setClassDisplay(cssClass, display) {
    var all = document.getElementsByTagName('div');
    for (var i = 0; i < all.length; i++) {
        if ((' ' + all[i].className + ' ').indexOf(' ' + cssClass + ' ') >= 0) all[i].style.display = display;
    }
}
function setButtons(button, hidden) {
    var links = document.getElementsByTagName('a');
    for (var i = 0; i < links.length; i++) {
        if (links[i].className == 'btn' + button + 'Active') links[i].style.display = hidden ? 'none' : 'block';
        if (links[i].className == 'btn' + button + 'InActive') links[i].style.display = hidden ? 'block' : 'none';
    }
}
function toggleClass(button, cssClass, hide) {
    setClassDisplay(cssClass, hide ? 'none' : 'block');
    setButtons(button, hide);
    window.external.StoreDisplayStatus(hide ? cssClass + ';' : ';' + cssClass);
}
window.onscroll = function () { window.external.SaveScrollbarPosition('' + document.body.scrollTop); };
function btnFbCommentsActive_Click() { toggleClass('FbComments', 'fbcomment', true); }
function btnFbCommentsInActive_Click() { toggleClass('FbComments', 'fbcomment', false); }
function btnFbStatusActive_Click() { toggleClass('FbStatus', 'fbstatus', true); }
function btnFbStatusInActive_Click() { toggleClass('FbStatus', 'fbstatus', false); }
function btnFbLinkActive_Click() { toggleClass('FbLink', 'link', true); }
function btnFbLinkInActive_Click() { toggleClass('FbLink', 'link', false); }
function btnFbNoteActive_Click() { toggleClass('FbNote', 'note', true); }
function btnFbNoteInActive_Click() { toggleClass('FbNote', 'note', false); }
function btnFbPhotoActive_Click() { toggleClass('FbPhoto', 'photo', true); }
function btnFbPhotoInActive_Click() { toggleClass('FbPhoto', 'photo', false); }
function btnFbVideoActive_Click() { toggleClass('FbVideo', 'video', true); }
function btnFbVideoInActive_Click() { toggleClass('FbVideo', 'video', false); }
function btnFbWalltowallActive_Click() { toggleClass('FbWalltowall', 'walltowall', true); }
function btnFbWalltowallInActive_Click() { toggleClass('FbWalltowall', 'walltowall', false); }
function btnFbAppActive_Click() { toggleClass('FbApp', 'app', true); }
function btnFbAppInActive_Click() { toggleClass('FbApp', 'app', false); }
function btnLiCommentsActive_Click() { toggleClass('LiComments', 'licomment', true); }
function btnLiCommentsInActive_Click() { toggleClass('LiComments', 'licomment', false); }
function btnLiStatusActive_Click() { toggleClass('LiStatus', 'listatus', true); }
function btnLiStatusInActive_Click() { toggleClass('LiStatus', 'listatus', false); }
function btnLiConnectionActive_Click() { toggleClass('LiConnection', 'connection', true); }
function btnLiConnectionInActive_Click() { toggleClass('LiConnection', 'connection', false); }
function btnLiGroupActive_Click() { toggleClass('LiGroup', 'group', true); }
function btnLiGroupInActive_Click() { toggleClass('LiGroup', 'group', false); }
function btnLiProfileActive_Click() { toggleClass('LiProfile', 'profile', true); }
function btnLiProfileInActive_Click() { toggleClass('LiProfile', 'profile', false); }
function btnLiRecommendationActive_Click() { toggleClass('LiRecommendation', 'recommendation', true); }
function btnLiRecommendationInActive_Click() { toggleClass('LiRecommendation', 'recommendation', false); }
