// The product editor's client part (JSConstants.ProductEditorClientScriptFileName), created by its
// start-up script (JSConstants.ProductEditorInitializeClientScript): the stock block shows only for
// an inventory product (type 1) while the type can be chosen, and the stock period, which tells when
// an out-of-stock product is back, only while "out of stock" is ticked.
var Core = window.Core || {};
Core.Web = Core.Web || {};

Core.Web.ProductEditor = function (quantityRegionID, quantityID, constantStockLevelID, outOfStockID, stockPeriodID, productTypeID) {
    var region = $('#' + quantityRegionID);
    var outOfStock = $('#' + outOfStockID);
    var stockPeriodRegion = $('#' + stockPeriodID).closest('div');
    var productType = productTypeID ? $('#' + productTypeID) : $();
    var update = function () {
        if (productType.length) {
            region.toggle(productType.val() == '1');
        }
        if (outOfStock.length) {
            stockPeriodRegion.toggle(outOfStock.prop('checked'));
        }
    };
    productType.on('change', update);
    outOfStock.on('click', update);
    update();
};
