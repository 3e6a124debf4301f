<%@ Control Language="C#" Inherits="Core.Web.Controls.Products.ProductReviews" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<div id="<%= ClientID %>" class="ProductReviews">
    <h2><%= Config<UI>.Current.Reviews %></h2>
    <p class="ReviewsTotal"><%= Config<UI>.Current.TotalReviews %></p>
    <div class="ReviewList"></div>
    <div class="ReviewPager"></div>
    <p class="ReviewLogin" style="display: none;"><%= string.Format(Config<UI>.Current.LoginToAddReviewsTemplate, "ReviewLoginLink").Replace("javascript:void(0);", UrlBuilder.Authorization) %></p>
    <div class="ReviewForm" style="display: none;">
        <h3><%= Config<UI>.Current.AddReview %></h3>
        <div class="ReviewErrors"></div>
        <p><label><%= Config<UI>.Current.Rating %>
            <select class="ReviewRating">
                <% for (int rating = Config<Core.Web.Constants.Constants>.Current.RatingMaxValue; rating >= Config<Core.Web.Constants.Constants>.Current.RatingMinValue; rating--) { %><option value="<%= rating %>"><%= rating %></option><% } %>
            </select></label></p>
        <p><textarea class="ReviewText" rows="6" cols="50"></textarea></p>
        <p class="Captcha"><img class="CaptchaImage" alt="" />
            <a class="ReloadCaptcha" href="javascript:void(0);"><%= Config<UI>.Current.ReloadCaptchaImage %></a><br />
            <input class="CaptchaCode" type="text" /></p>
        <p><a class="SaveReview" href="javascript:void(0);"><span><%= Config<UI>.Current.AddReview %></span></a></p>
    </div>
</div>
<script type="text/javascript" src="<%= norteNia.BLL.Utilities.UrlProvider.BaseUrl %>Files/js/Core.Web.Catalogue.js"></script>
<script type="text/javascript">
    new Core.Web.Reviews('<%= ClientID %>', {
        serviceUrl: '<%= UrlBuilder.ReviewServiceUrl %>',
        captchaServiceUrl: '<%= UrlBuilder.CaptchaServiceUrl %>',
        productID: <%= CurrentProduct.ProductID %>,
        pageSize: <%= Config<Core.Web.Constants.Constants>.Current.DefaultReviewPageSize %>,
        noReviewsText: '<%= HttpUtility.JavaScriptStringEncode(Config<UI>.Current.ProductHasNoReviews) %>'
    });
</script>
