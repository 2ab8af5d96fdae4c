// Stand-in for the COM host (LDE, the Lime CRM data engine, which cannot be had here): it creates the
// library's COM classes and calls them late-bound, by name, as IDispatch does.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Lime.Net.Stats;
using Lime.Net.Timezone;

namespace ComHost
{
    public static class Program
    {
        // One call a line: class, method, arguments, separated by tabs.
        public static void Main()
        {
            var objects = new object[] { new TimezoneConverter(), new StatsProvider() }.ToDictionary(o => o.GetType().Name);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    var fields = line.Split('\t');
                    var target = objects[fields[0]];
                    var method = target.GetType().GetInterfaces().Select(i => i.GetMethod(fields[1])).First(m => m != null);
                    var arguments = method.GetParameters().Select(p => Argument(p, fields, p.Position + 2)).ToArray();
                    Console.WriteLine(Convert.ToString(method.Invoke(target, arguments), CultureInfo.InvariantCulture));
                }
                catch (Exception e)
                {
                    var thrown = e is TargetInvocationException ? e.InnerException : e;
                    Console.WriteLine(thrown.GetType().Name + ": " + thrown.Message);
                }
            }
        }

        private static object Argument(ParameterInfo parameter, string[] fields, int index)
        {
            var type = parameter.ParameterType;
            if (index >= fields.Length)
                return type.IsEnum ? Enum.ToObject(type, parameter.DefaultValue) : parameter.DefaultValue;
            return type.IsEnum ? Enum.Parse(type, fields[index]) : Convert.ChangeType(fields[index], type, CultureInfo.InvariantCulture);
        }
    }
}
