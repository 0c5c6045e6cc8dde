/* The side bar page's script: opening and closing its sections, copying a text and asking the
   add-in to add a term. The add-in listens to clicks on the hidden addElement and copyElement. */
function openShutManager(nav, box, img) {
    var b = document.getElementById(box), i = document.getElementById(img);
    var open = b.style.display == 'none';
    b.style.display = open ? 'block' : 'none';
    if (i) i.src = open ? 'images/open.gif' : 'images/close.gif';
}
function copyToClipboard(el) {
    var e = document.getElementById('copyElement');
    e.setAttribute('text', encodeURIComponent(el.innerText || el.textContent));
    e.click();
}
function AddMark(type, src, tar) {
    var e = document.getElementById('addElement');
    e.setAttribute('marktype', type);
    e.setAttribute('src', src);
    e.setAttribute('tar', tar);
    e.click();
}
