/*
 * Static helpers for countdowns and elapsed-time checks in whole seconds of Unix time from Now().
 * The *Left methods split the time to a target timestamp into hours, minutes and seconds, each
 * part derived from the larger ones. The *ElapsedSince methods compare now against a timestamp
 * read from Storage under a key. Singleton<T> lazily creates one shared instance per type
 * argument.
 */
namespace Telretor
{

    using System;

    public class Times
    {
        public static int SecondsLeft(int unixTimestampSec)
        {
            // This is what remains after whole hours and minutes are taken off: with 3725 seconds
            // to go, hours is 1, minutes is (3725 - 3600) / 60 = 2, and seconds is 3725 - 120 -
            // 3600 = 5.
            return unixTimestampSec - Now() - Minutes(MinutesLeft(unixTimestampSec)) - Hours(HoursLeft(unixTimestampSec));
        }

        public static int MinutesLeft(int unixTimestampSec)
        {
            return (unixTimestampSec - Now() - Hours(HoursLeft(unixTimestampSec))) / 60;
        }

        public static int HoursLeft(int unixTimestampSec)
        {
            // Integer division truncates toward zero, so a timestamp in the past gives zero or
            // negative parts.
            return (unixTimestampSec - Now()) / 60 / 60;
        }

        public static string Decorate(int @value)
        {
            if (@value < 10)
            {
                return "0" + @value;
            }
            else
            {
                return string.Empty + @value;
            }
        }

        public static bool DaysElapsedSince(string key, int amount = 1)
        {
            // True only when strictly more than the given span has passed since the stored
            // timestamp.
            return Now() - Storage.GetInt(key) > Days(amount);
        }

        public static bool HoursElapsedSince(string key, int amount = 1)
        {
            return Now() - Storage.GetInt(key) > Hours(amount);
        }

        public static bool MinutesElapsedSince(string key, int amount = 1)
        {
            return Now() - Storage.GetInt(key) > Minutes(amount);
        }

        public static bool SecondsElapsedSince(string key, int amount = 1)
        {
            return Now() - Storage.GetInt(key) > Seconds(amount);
        }

        public static int Now()
        {
            System.DateTime epoch = new System.DateTime(1970, 1, 1);
            System.TimeSpan span = System.DateTime.UtcNow.Subtract(epoch);
            // The cast drops fractional seconds.
            return (int)span.TotalSeconds;
        }

        public static int Days(int amount = 1)
        {
            return amount * 60 * 60 * 24;
        }

        public static int Hours(int amount = 1)
        {
            return amount * 60 * 60;
        }

        public static int Minutes(int amount = 1)
        {
            return amount * 60;
        }

        public static int Seconds(int amount = 1)
        {
            return amount;
        }


    }

    public abstract class Singleton<T> where T : new()
    {
        private static T instance;

        protected Singleton() { }

        public static T Instance
        {
            get
            {

                if (instance == null)
                {
                    instance = new T();
                }

                return instance;
            }
        }
    }

}
