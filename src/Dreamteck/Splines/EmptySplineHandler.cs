/*
 * Declares a parameterless delegate returning nothing, for callbacks that take no arguments.
 */
namespace Dreamteck.Splines
{
        public delegate void EmptySplineHandler();
}
