// Storefront catalogue scripts: buyProduct (the call JSConstants.BuyProductTemplate emits in the
// product listings and search results) and the client parts of the product, product kit, review,
// compare and wish list controls. They talk to the HttpService handlers (BasketService.aspx,
// ReviewService.aspx, CaptchaService.aspx, ProductKitService.aspx, CompareService.aspx,
// WishListService.aspx), which take the handler's name in the "request" parameter.
var Core = window.Core || {};
Core.Web = Core.Web || {};

// Posts the values as a form and hands the parsed JSON answer (null when there is none) to done.
Core.Web.post = function (url, values, done) {
    var request = new XMLHttpRequest();
    var parts = [];
    for (var name in values) {
        if (values.hasOwnProperty(name)) {
            parts.push(encodeURIComponent(name) + '=' + encodeURIComponent(values[name]));
        }
    }
    request.open('POST', url, true);
    request.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    request.onreadystatechange = function () {
        if (request.readyState === 4) {
            var result = null;
            try { result = JSON.parse(request.responseText); } catch (e) { result = null; }
            done(result, request.status);
        }
    };
    request.send(parts.join('&'));
};

// Shows a message at the top of the page (errors with the SysError class).
Core.Web.showCatalogueMessage = function (text, isError) {
    var box = document.getElementById('CatalogueMessage');
    if (!box) {
        box = document.createElement('div');
        box.id = 'CatalogueMessage';
        document.body.insertBefore(box, document.body.firstChild);
    }
    box.className = isError ? 'SysError' : 'SysInfo';
    box.innerHTML = '<p>' + text + '</p>';
    box.style.display = 'block';
    window.scrollTo(0, 0);
};

Core.Web.serverErrorMessage = 'Some errors was occured. Please try again later.';

// Adds a product (or the kit assembled on the kit page) to the basket through BasketService.
// options: serviceUrl, and optionally quantityFieldID (the quantity box) or quantity.
function buyProduct(productID, options) {
    options = options || {};
    var quantity = options.quantity || 1;
    if (options.quantityFieldID) {
        var field = document.getElementById(options.quantityFieldID);
        if (field && field.value) {
            quantity = field.value;
        }
    }
    Core.Web.post(options.serviceUrl, { request: 'AddProduct', productID: productID, quantity: quantity }, function (result) {
        if (!result) {
            Core.Web.showCatalogueMessage(Core.Web.serverErrorMessage, true);
            return;
        }
        Core.Web.showCatalogueMessage(result.Message, !result.IsSuccess);
        if (result.IsSuccess && typeof Core.Web.updateBasketView === 'function') {
            Core.Web.updateBasketView();
        }
    });
}

// Kit page: a changed choice of one kit item is sent to ProductKitService, which answers with the
// item's price, subtotal and details address.
Core.Web.updateKitItem = function (serviceUrl, select, categoryID, linkID, priceID) {
    Core.Web.post(serviceUrl, { request: 'Update', category: categoryID, item: select.value }, function (result) {
        if (!result || result.IsSuccess === false) {
            Core.Web.showCatalogueMessage(result ? result.Message : Core.Web.serverErrorMessage, true);
            return;
        }
        var link = document.getElementById(linkID);
        if (link) {
            link.href = result.Url;
        }
        var price = document.getElementById(priceID);
        if (price) {
            price.innerHTML = result.Subtotal;
        }
    });
};

// Product page: puts the product on the compare list (CompareService) and then opens the
// comparison page.
Core.Web.addToCompare = function (serviceUrl, productID, compareUrl) {
    Core.Web.post(serviceUrl, { request: 'AddToCompare', productID: productID }, function (result) {
        if (!result) {
            Core.Web.showCatalogueMessage(Core.Web.serverErrorMessage, true);
            return;
        }
        document.location = compareUrl;
    });
};

// Product page: puts the product on the signed-in customer's wish list (WishListService).
Core.Web.addToWishList = function (serviceUrl, productID, link) {
    Core.Web.post(serviceUrl, { request: 'Add', productID: productID }, function (result) {
        if (!result) {
            Core.Web.showCatalogueMessage(Core.Web.serverErrorMessage, true);
            return;
        }
        Core.Web.showCatalogueMessage(result.Message, !result.IsSuccess);
        if (result.IsSuccess) {
            if (link) {
                link.style.display = 'none';
            }
            var size = document.getElementById('wishListSize');
            if (size && result.Data !== null && result.Data !== undefined) {
                size.innerHTML = result.Data;
            }
        }
    });
};

// Reviews of a product: the listing with its pages, and the form that adds a review (shown to a
// signed-in customer). options: serviceUrl, captchaServiceUrl, productID, pageSize, noReviewsText.
Core.Web.Reviews = function (rootID, options) {
    var self = this;
    this.root = document.getElementById(rootID);
    this.options = options;
    this.pageNumber = 0;
    this.captchaKey = '';
    this.find('SaveReview').onclick = function () { self.save(); return false; };
    this.find('ReloadCaptcha').onclick = function () { self.reloadCaptcha(); return false; };
    this.load(0);
    this.get({ request: 'IsReviewAvailable' }, function (available) {
        self.find('ReviewForm').style.display = available ? 'block' : 'none';
        self.find('ReviewLogin').style.display = available ? 'none' : 'block';
        if (available) {
            self.reloadCaptcha();
        }
    });
};

Core.Web.Reviews.prototype.find = function (className) {
    return this.root.getElementsByClassName(className)[0];
};

Core.Web.Reviews.prototype.get = function (values, done) {
    Core.Web.post(this.options.serviceUrl, values, done);
};

Core.Web.Reviews.prototype.load = function (pageNumber) {
    var self = this;
    this.pageNumber = pageNumber;
    this.get({ request: 'GetTotalCount', productID: this.options.productID }, function (total) {
        total = total || 0;
        self.find('reviewTotal').innerHTML = total;
        self.renderPager(total);
        self.get({ request: 'GetItems', productID: self.options.productID, pageNumber: pageNumber, pageSize: self.options.pageSize }, function (reviews) {
            self.renderList(reviews || []);
        });
    });
};

Core.Web.Reviews.prototype.renderList = function (reviews) {
    var self = this;
    var list = this.find('ReviewList');
    list.innerHTML = '';
    if (reviews.length === 0) {
        list.innerHTML = '<p class="NoReviews">' + this.options.noReviewsText + '</p>';
        return;
    }
    for (var i = 0; i < reviews.length; i++) {
        var review = reviews[i];
        var item = document.createElement('div');
        var date = new Date(parseInt(String(review.PostedDate).replace(/\D/g, ''), 10));
        item.className = 'Review';
        item.innerHTML = '<div class="ReviewHeader"><span class="Author">' + review.Name + '</span> '
            + '<span class="Date">' + date.toLocaleDateString() + '</span> '
            + (review.Rating !== null ? '<span class="Rating">' + review.Rating + '</span>' : '') + '</div>'
            + '<div class="ReviewContent">' + review.Content + '</div>';
        if (review.IsAuthor) {
            var remove = document.createElement('a');
            remove.href = 'javascript:void(0);';
            remove.className = 'DeleteReview';
            remove.innerHTML = 'delete';
            remove.onclick = (function (id) {
                return function () { self.remove(id); return false; };
            })(review.ReviewID);
            item.appendChild(remove);
        }
        list.appendChild(item);
    }
};

Core.Web.Reviews.prototype.renderPager = function (total) {
    var self = this;
    var pager = this.find('ReviewPager');
    var pageCount = Math.ceil(total / this.options.pageSize);
    pager.innerHTML = '';
    if (pageCount <= 1) {
        return;
    }
    for (var i = 0; i < pageCount; i++) {
        var link = document.createElement(i === this.pageNumber ? 'span' : 'a');
        link.innerHTML = String(i + 1);
        if (i !== this.pageNumber) {
            link.href = 'javascript:void(0);';
            link.onclick = (function (page) {
                return function () { self.load(page); return false; };
            })(i);
        }
        pager.appendChild(link);
        pager.appendChild(document.createTextNode(' '));
    }
};

Core.Web.Reviews.prototype.reloadCaptcha = function () {
    var self = this;
    Core.Web.post(this.options.captchaServiceUrl, { request: 'GenerateImage' }, function (key) {
        self.captchaKey = key || '';
        self.find('CaptchaImage').src = self.options.captchaServiceUrl + '?request=GetImage&key=' + encodeURIComponent(self.captchaKey);
        self.find('CaptchaCode').value = '';
    });
};

Core.Web.Reviews.prototype.showErrors = function (messages) {
    var errors = this.find('ReviewErrors');
    errors.innerHTML = messages.length ? '<ul><li>' + messages.join('</li><li>') + '</li></ul>' : '';
};

Core.Web.Reviews.prototype.save = function () {
    var self = this;
    var content = this.find('ReviewText');
    this.get({
        request: 'Save',
        productID: this.options.productID,
        // the service decodes the content once more
        content: encodeURIComponent(content.value),
        rating: this.find('ReviewRating').value,
        captchaKey: this.captchaKey,
        captchaCode: this.find('CaptchaCode').value
    }, function (result) {
        if (!result) {
            self.showErrors([Core.Web.serverErrorMessage]);
        } else if (!result.IsValid) {
            self.showErrors(result.ErrorMessages || []);
        } else {
            self.showErrors([]);
            content.value = '';
            self.load(0);
        }
        self.reloadCaptcha();
    });
};

Core.Web.Reviews.prototype.remove = function (reviewID) {
    var self = this;
    this.get({ request: 'Delete', id: reviewID }, function (result) {
        if (result && !result.IsSuccess) {
            self.showErrors([result.Message]);
        }
        self.load(0);
    });
};
