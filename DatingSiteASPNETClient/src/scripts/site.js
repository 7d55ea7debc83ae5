// Scripts of the site's pages; md5() comes from the blueimp-md5 package (npm).

// Runs before a form with passwords is sent. Each password box with a data-md5 attribute puts the
// MD5 of what was typed (lowercase hex, as the service hashes passwords) into the hidden field
// that the attribute names; the password boxes have no name, so no plain password is sent. A box
// with data-same-as must hold the same text as the box that it names.
function validateForm() {
	var boxes = document.querySelectorAll('input[type=password][data-md5]');
	var i;
	for (i = 0; i < boxes.length; i++) {
		var other = boxes[i].getAttribute('data-same-as');
		if (other && boxes[i].value !== document.getElementById(other).value) {
			alert('Новата парола и нейното потвърждение не съвпадат.');
			return false;
		}
	}
	for (i = 0; i < boxes.length; i++)
		document.getElementById(boxes[i].getAttribute('data-md5')).value = md5(boxes[i].value);
	return true;
}

// Opens a page in a popup window.
function openPopup(url, name) {
	window.open(url, name, 'width=480,height=420,resizable=yes,scrollbars=yes');
	return false;
}
