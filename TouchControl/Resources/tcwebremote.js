// Web remote script. The pages of HTMLRemote and the per-remote script (getscriptfile) call these
// functions; the per-remote script assigns the globals below.
var hostAddress = '', ipAddress = '', macAddress = '', currentRemote = '';
var grabberRequresMACAddress = false, isMobile = false;
var autoExecButton = '';
var didExecutePress = false, shouldRepeat = false;
var commandTimeout = null, releaseCommandTimeout = null;
var repeatTimer = null, longPressTimer = null, feedbackTimer = null;
var viewStack = [];

// Runs the press (and then the release) handler of the auto-exec button, if the page names one.
function autoExec() {
    if (!autoExecButton) return;
    var b = document.getElementById(autoExecButton);
    if (!b) return;
    var press = b.ontouchstart || b.onmousedown;
    var release = b.ontouchend || b.onmouseup;
    if (press) press.call(b);
    if (release) release.call(b);
    else stopRepeater();
}

// The back stack lives in sessionStorage so that it survives moving between the pages.
function loadViewStack() {
    try {
        var s = window.sessionStorage.getItem('tcViewStack');
        if (s) viewStack = JSON.parse(s);
    } catch (e) { }
    return viewStack;
}

function saveViewStack() {
    try { window.sessionStorage.setItem('tcViewStack', JSON.stringify(viewStack)); } catch (e) { }
}

function clearViewStack() {
    viewStack = [];
    saveViewStack();
}

function pushViewStack(remote) {
    loadViewStack();
    if (remote) viewStack.push(remote);
    saveViewStack();
}

function popViewStack() {
    loadViewStack();
    var remote = viewStack.length > 0 ? viewStack.pop() : '';
    saveViewStack();
    return remote;
}

// "Location^Activity" opens that remote; an empty name goes back to the list of locations.
// ":no_history" leaves the current remote off the back stack.
function selectActivity(remote) {
    if (remote && remote.indexOf(':no_history') > 0) {
        remote = remote.replace(':no_history', '');
        popViewStack();
    }
    window.location.href = remote ? 'webremote?' + encodeURIComponent(remote) : 'webremote';
}

// Shows the activities of one location and hides those of the others.
function showHideActivities(id) {
    var divs = document.getElementsByName('locationButtons');
    for (var i = 0; i < divs.length; i++) {
        if (divs[i].id != id) divs[i].style.display = 'none';
    }
    var div = document.getElementById(id);
    if (div) div.style.display = div.style.display == 'none' ? 'block' : 'none';
}

function adjustHeight(id, height) {
    var div = document.getElementById(id);
    if (div) div.style.height = height + 'px';
}

function launchUrl(url) {
    if (!window.open(url, '_blank')) window.location.href = url;
}

// Sends a button's command to the server: the command string is the body of a POST to
// buttoncommand?type=<type>&fb=<fb>. With fb the reply is shown. While the button is held the
// command is sent again every "interval" seconds (the page passes the button's interval, or 0.25);
// never for a type with "!" or "#", whose buttons have no release handler to stop it.
function sendButtonCommandHTTP(cmd, type, fb, interval, button, buttonname, ispr) {
    type = type || '';
    var send = function () {
        var req = new XMLHttpRequest();
        req.open('POST', 'buttoncommand?type=' + encodeURIComponent(type) + '&fb=' + (fb ? 'true' : 'false'), true);
        req.setRequestHeader('Content-Type', 'text/plain; charset=utf-8');
        if (fb) {
            req.onreadystatechange = function () {
                if (req.readyState == 4 && req.status == 200 && req.responseText) showFeedback(req.responseText);
            };
        }
        req.send(cmd);
    };
    send();

    if (ispr == '{release}' || type.indexOf('!') >= 0 || type.indexOf('#') >= 0) return;
    // a mobile page's _f8 sets shouldRepeat before its delayed send, and a release in between clears it
    if (!isMobile) shouldRepeat = true;
    if (!shouldRepeat) return;
    stopRepeater();
    shouldRepeat = true;
    var ms = parseFloat(interval) * 1000;
    if (!(ms > 0)) ms = 250;
    // like the desktop remote: a first repeat after 250 ms, then one every interval
    repeatTimer = window.setTimeout(function () {
        send();
        repeatTimer = window.setInterval(send, ms);
    }, 250);
}

// A press can end outside the button that started repeating.
document.addEventListener('mouseup', function () { stopRepeater(); }, true);

// A reply "Name^text" relabels the button with that name ("Name^text[@]pack/file" also sets its
// image); any other reply is shown for a few seconds at the bottom of the page.
function showFeedback(text) {
    var caret = text.indexOf('^');
    if (caret > 0) {
        var b = document.getElementById(text.substring(0, caret));
        if (b) {
            var label = text.substring(caret + 1);
            var at = label.indexOf('[@]');
            if (at >= 0) {
                if (b.parentNode && b.parentNode.style) b.parentNode.style.backgroundImage = 'url("getimage?' + label.substring(at + 3) + '")';
                label = label.substring(0, at);
            }
            if (b.tagName.toLowerCase() == 'input') b.value = label;
            else b.innerHTML = label;
            return;
        }
    }
    var box = document.getElementById('tcFeedback');
    if (!box) {
        box = document.createElement('div');
        box.id = 'tcFeedback';
        box.style.cssText = 'position:fixed;left:10px;right:10px;bottom:10px;padding:8px;background:#222;color:#fff;border:1px solid #888;font:14px sans-serif;white-space:pre-wrap;z-index:1000;';
        document.body.appendChild(box);
    }
    box.textContent = text;
    box.style.display = 'block';
    if (feedbackTimer) window.clearTimeout(feedbackTimer);
    feedbackTimer = window.setTimeout(function () { box.style.display = 'none'; }, 4000);
}

function stopRepeater() {
    shouldRepeat = false;
    if (repeatTimer) {
        window.clearTimeout(repeatTimer);
        window.clearInterval(repeatTimer);
        repeatTimer = null;
    }
}

// A touch that moves (scrolls) drops the command that has not been sent yet.
function cancelCommand() {
    if (commandTimeout) window.clearTimeout(commandTimeout);
    commandTimeout = null;
    stopRepeater();
}

// The pressed look comes from the .f:active style; this only drops the focus.
function animateButtonUp(button) {
    if (button && button.blur) button.blur();
}

// Holding the page for a second goes back to the previous remote.
function startLongPressGoBack() {
    cancelLongPressGoBack();
    longPressTimer = window.setTimeout(function () { selectActivity(popViewStack()); }, 1000);
}

function cancelLongPressGoBack() {
    if (longPressTimer) window.clearTimeout(longPressTimer);
    longPressTimer = null;
}
