/*
 * Declares a public four-member enum; values follow declaration order, D being 0.
 */
using System.Linq.Expressions;
using DBServices.EDM;

namespace DBServices
{
    public enum ControlMethodValue
    { D, A, C, B }
}
