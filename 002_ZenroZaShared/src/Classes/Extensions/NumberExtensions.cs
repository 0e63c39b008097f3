/*
 * Clamps numbers into an inclusive range and gives their absolute value. The int overloads go
 * through the double versions and are cast back.
 */
using System;

namespace ZenroZa.Shared.Classes.Extensions
{
    public static class NumberExtensions
    {
        public static int Limit(this int input, int lowerLimit, int upperLimit)
        {
            return (int)Limit((double)input, lowerLimit, upperLimit);
        }

        public static double Limit(this double input, double lowerLimit, double upperLimit)
        {
            // Equal limits are allowed and pin every input to that value; e.g. 15.Limit(0, 10)
            // gives 10.
            if (lowerLimit > upperLimit) throw new Exception("Lower limit must be less than or equal to upper limit");

            return Math.Min(upperLimit, Math.Max(lowerLimit, input));
        }

        /// <summary>
        /// Returns the modulus of the int
        /// </summary>
        public static int Modulus(this int input)
        {
            return (int)Modulus((double)input);
        }

        public static double Modulus(this double input)
        {
            // Squaring and then taking the root gives the absolute value, e.g. -3 gives 3.
            return Math.Sqrt(input * input);
        }
    }
}
