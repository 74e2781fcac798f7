using System;

namespace Valralio.DataBase
{
    /// <summary>
    /// An event stored in the "Events" collection.
    /// </summary>
    public class Event
    {
        public int Id { get; set; }
        public string Name_Comments { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        public override string ToString()
        {
            return Name_Comments;
        }
    }

    /// <summary>
    /// A driver stored in the "Drivers" collection.
    /// </summary>
    public class Driver
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public DateTime BirthDate { get; set; }
        public string Comments { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A vehicle stored in the "Vehicles" collection.
    /// </summary>
    public class Vehicle
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Licence_Plate { get; set; }
        public string Type { get; set; }
        public string Comments { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// An engine stored in the "Engines" collection.
    /// </summary>
    public class Engine
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Build { get; set; }
        public double KM { get; set; }
        public double Hours { get; set; }
        public string Comments { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A session stored in the "Sessions" collection.
    /// </summary>
    public class Session
    {
        public int Id { get; set; }
    }
}
