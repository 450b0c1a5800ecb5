/*
 * Lets a bindable object raise a property change from a lambda such as () => Title, reading the
 * property's name from the expression tree instead of a string literal.
 */
using System;
using System.Reflection;
using System.Linq.Expressions;

namespace IxdaNia.Validation
{
    public class ExtendedBindableObject : BindableObject
    {
        //Raising OnPropertyChange event by injecting the property
        public void RaisePropertyChanged<T>(Expression<Func<T>> property) 
        {
            var name = GetMemberInfo(property).Name;

            OnPropertyChanged(name);
        }

        /// <summary>
        /// Accepts a body that is a member access, or a unary node such as a conversion wrapping
        /// one; any other body fails at a cast.
        /// </summary>
        private MemberInfo GetMemberInfo(Expression expression)
        {

            MemberExpression operand;
            LambdaExpression lambdaExpression = (LambdaExpression)expression;

            if (lambdaExpression.Body is UnaryExpression)
            {
                UnaryExpression unaryExpression = (UnaryExpression)lambdaExpression.Body;
                operand = (MemberExpression)unaryExpression.Operand;
            }
            else
            {
                operand = (MemberExpression)lambdaExpression.Body;
            }

            return operand.Member;
        }
    }
        
}
