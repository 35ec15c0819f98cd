/*
 * Gives MVC views a label for the model property picked by a lambda, read from the model metadata
 * built against the current ViewData.
 */
using System;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace SMSPanel.Domain.Extensions
{
    public static class HtmlExtensions
    {
        public static MvcHtmlString GetDisplayName<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression)
        {
            ModelMetadata modelMetadata = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData);
            // Falls back from the display name to the property name, then to the expression text,
            // so an unannotated property still gets a label.
            return MvcHtmlString.Create(modelMetadata.DisplayName ?? modelMetadata.PropertyName ?? ExpressionHelper.GetExpressionText(expression));
        }
    }
}
