/*
 * Declares another parameterless void delegate, with the same shape as EmptySplineHandler.
 */
namespace Dreamteck.Splines
{
        public delegate void SplineReachHandler();
}
