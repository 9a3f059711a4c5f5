using System;
using System.ComponentModel;
using System.Linq;
using Xunit;

namespace Guna.UI2.Tests
{
    public class DefaultValueTests
    {
        /// <summary>
        /// Every public control and component starts with the value its [DefaultValue] names.
        /// </summary>
        [Fact]
        public void StartingValuesMatchDefaultValueAttributes()
        {
            var types = typeof(Guna.UI2.WinForms.Guna2Panel).Assembly.GetExportedTypes()
                .Where(t => t.Namespace == "Guna.UI2.WinForms" && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
            var wrong = (from t in types
                         let o = Activator.CreateInstance(t)
                         from p in t.GetProperties()
                         let d = p.GetCustomAttributes(typeof(DefaultValueAttribute), true).FirstOrDefault() as DefaultValueAttribute
                         where d != null && p.DeclaringType.Assembly == t.Assembly && p.CanRead && p.GetIndexParameters().Length == 0
                         let v = p.GetValue(o)
                         where !Equals(v, d.Value) && !Equals(Convert.ToString(v), Convert.ToString(d.Value)) && !(v is Enum && Equals(Convert.ToInt32(v), d.Value))
                         select t.Name + "." + p.Name + " = " + v + ", not " + d.Value).ToList();
            Assert.True(wrong.Count == 0, string.Join("\n", wrong));
        }
    }
}
