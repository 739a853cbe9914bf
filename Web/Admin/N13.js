// copies the cells of a button's row into the fields named in the same order ('' skips a cell)
function copyRow(button, ids) {
    var cells = button.parentNode.parentNode.cells;
    for (var i = 0; i < ids.length; i++) {
        var field = ids[i] && document.getElementById(ids[i]);
        if (!field) continue;
        var text = cells[i].innerText.trim();
        if (field.options) {
            for (var j = 0; j < field.options.length; j++) if (field.options[j].text == text) field.selectedIndex = j;
        } else field.value = text;
    }
}
// keeps a text box within max characters and shows what is left
function textLimitCheck(id, max, countId) {
    var box = document.getElementById(id);
    if (box.value.length > max) box.value = box.value.substring(0, max);
    document.getElementById(countId).innerHTML = max - box.value.length;
}
