using System;
using System.Collections.Generic;
using SourceCode.Framework.Data;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>Reads and writes named values of a dictionary handed to the manager as its context.</summary>
    public class Part049StoreResolver : RuntimeDataResolverBase
    {
        readonly List<KeyValuePair<string, object>> _pending = new List<KeyValuePair<string, object>>();
        public Part049StoreResolver() { RequiresContext = true; }
        public override string Id => "part049-store";
        IDictionary<string, object> Store => (IDictionary<string, object>)ResolverManager.Context;
        public override object OnGetValue(string data) => Store[data];
        public override void OnSetValue(string data, object value) => _pending.Add(new KeyValuePair<string, object>(data, value));
        public override void OnCommit() { foreach (var p in _pending) Store[p.Key] = p.Value; _pending.Clear(); }
    }

    /// <summary>Gives back its data; "a|b" as a list.</summary>
    public class Part049EchoResolver : RuntimeDataResolverBase
    {
        public override string Id => "part049-echo";
        public override object OnGetValue(string data) => IsList ? (object)data.Split('|') : data;
    }

    public class Part049Field : RuntimeDataProviderBase
    {
        readonly string _resolverId, _data;
        public Part049Field(string resolverId, string data) { _resolverId = resolverId; _data = data; }
        public override string ResolverId => _resolverId;
        public override string OnGetGetRuntimeData() => _data;
        public override string OnGetSetRuntimeData() => _data;
    }

    public class Part049FrameworkDataTests
    {
        static string Data(string resolverId, string data, IRuntimeDataInfo info = null) =>
            new RuntimeDataBuilder(resolverId, data, info ?? RuntimeDataValueInfo.Default).ToString();

        static ResolverManager Manager(object context) =>
            new ResolverManager(context, new Part049StoreResolver(), new Part049EchoResolver(), new CommonRuntimeDataResolver());

        [Fact]
        public void BuiltRuntimeData_ResolvesToTheValue()
        {
            var store = new Dictionary<string, object> { ["Name"] = "Ann" };
            using (var manager = Manager(store))
                Assert.Equal("Ann", manager.GetValue(Data("part049-store", "Name")));
        }

        [Fact]
        public void SetValue_ReachesTheStoreOnCommit()
        {
            var store = new Dictionary<string, object> { ["Name"] = "Ann" };
            using (var manager = Manager(store))
            {
                manager.SetValue(Data("part049-store", "Name"), "Bob");
                Assert.Equal("Ann", store["Name"]);
                manager.Commit();
                Assert.Equal("Bob", store["Name"]);
            }

            ResolverManager.SetValue(Data("part049-store", "Name"), "Cy", store, new Part049StoreResolver());
            Assert.Equal("Cy", store["Name"]);
            Assert.Equal("Cy", ResolverManager.GetValue(Data("part049-store", "Name"), store, new Part049StoreResolver()));
        }

        [Fact]
        public void DeferredValue_IsReadTypedOrConverted()
        {
            var store = new Dictionary<string, object> { ["N"] = "42", ["L"] = new object[] { "7", "8" } };
            using (var manager = Manager(store))
            {
                var n = manager.GetValueDeferred(Data("part049-store", "N"));
                Assert.Equal(42, n.Convert<int>().Value);
                Assert.Equal("42", n.As<string>().Value);
                Assert.Throws<InvalidCastException>(() => n.As<int>().Value);
                store["N"] = "43";
                Assert.Equal(43, n.Convert<int>().Value);

                var list = manager.GetValueDeferred(Data("part049-store", "L"));
                Assert.Equal(7, list.Convert<int>(true).Value);
            }
        }

        [Fact]
        public void ResolvedValue_CarriesTheTypeOfTheValue()
        {
            var listData = Data("part049-echo", "a|b", new RuntimeDataValueInfo(typeof(string), true, false, true, ListType.Jagged));
            var resolved = ResolverManager.GetResolvedValue(listData, new Part049EchoResolver());
            Assert.Equal(new[] { "a", "b" }, resolved.Value);
            Assert.Equal(typeof(string[]), resolved.ValueType);
            Assert.True(resolved.IsList);

            IRuntimeDataResolver2 resolver = new Part049EchoResolver();
            using (var manager = new ResolverManager(null))
            {
                resolver.Initialize(manager, new RuntimeDataValueInfo(typeof(string), true, false, true, ListType.Jagged));
                var declared = resolver.GetResolvedValue("a|b");
                Assert.Equal(typeof(string), declared.ValueType);
                Assert.Equal(ListType.Jagged, declared.ListType);
            }
        }

        [Fact]
        public void Registry_FindsResolversByIdThroughTheRequestEvent()
        {
            using (var manager = new ResolverManager(new Dictionary<string, object> { ["Name"] = "Ann" }))
            {
                manager.RequestResolver += ResolverRegistry.TypesLookup(typeof(Part049StoreResolver), typeof(RuntimeDataResolverBase), typeof(string));
                Assert.Equal("Ann", manager.GetValue(Data("part049-store", "Name")));
                Assert.IsType<Part049StoreResolver>(manager.Resolvers["part049-store"]);

                var missing = Assert.Throws<GetValueException>(() => manager.GetValue(Data("part049-none", "x")));
                Assert.Equal("part049-none", missing.ResolverId);
                Assert.Equal("A resolver with the id 'part049-none' could not be found.", missing.InnerException.Message);
            }
        }

        [Fact]
        public void ChainedLookups_AskTheEarlierHandlerFirst()
        {
            var asked = new List<string>();
            EventHandler<RequestResolverEventArgs> first = (s, e) => { asked.Add("first"); if (e.ResolverId == "part049-echo") e.Resolver = new Part049EchoResolver(); };
            var chain = ResolverRegistry.TypesLookup(first, typeof(Part049EchoResolver), typeof(Part049StoreResolver));

            var args = new RequestResolverEventArgs("part049-echo");
            chain(null, args);
            Assert.Equal(new[] { "first" }, asked);

            args = new RequestResolverEventArgs("part049-store");
            chain(null, args);
            Assert.IsType<Part049StoreResolver>(args.Resolver);
        }

        [Fact]
        public void ProviderRuntimeData_DescribesTheValue()
        {
            IRuntimeDataProvider2 field = new Part049Field("part049-echo", "hello");
            Assert.Equal("hello", ResolverManager.GetValue(field.GetGetRuntimeData(), new Part049EchoResolver()));
            Assert.Equal("<Resolver id=\"part049-echo\" />", field.GetRuntimeData());

            var typed = Data("part049-echo", "5", new RuntimeDataValueInfo(typeof(int), false, false, true));
            Assert.Contains("tc=\"9\"", typed);
            Assert.DoesNotContain("canWrite", typed);
        }

        [Theory]
        [InlineData(false, true, true, "get", "This resolver does not support read operations.")]
        [InlineData(true, false, true, "set", "This resolver does not support write operations.")]
        [InlineData(true, true, false, "get", "Could not resolve data, the resolver.RequiresContext property is set true, but the ResolverManager has not been Primed.")]
        public void ResolverBase_RefusesWhatTheDataOrContextDoesNotAllow(bool canRead, bool canWrite, bool withContext, string op, string message)
        {
            var data = Data("part049-store", "Name", new RuntimeDataValueInfo(typeof(string), false, canWrite, canRead));
            using (var manager = Manager(withContext ? new Dictionary<string, object> { ["Name"] = "Ann" } : null))
            {
                Exception ex = op == "get"
                    ? Assert.Throws<GetValueException>(() => manager.GetValue(data)).InnerException
                    : Assert.ThrowsAny<Exception>(() => manager.SetValue(data, "x"));
                Assert.Equal(message, ex.Message);
            }
        }

        [Fact]
        public void ObjectListsNullablesAndArrays_KeepTheirValues()
        {
            var store = new Dictionary<string, object> { ["N"] = "42" };
            var common = new CommonRuntimeData { IsList = true, ValueType = typeof(object) };
            common.RuntimeDataProviders.Add(new Part049Field("part049-store", "N"));
            common.RuntimeDataProviders.Add(new Part049Field("part049-echo", "3"));
            var list = Data("part049-echo", "a|b", new RuntimeDataValueInfo(typeof(string), true, false, true));
            using (var manager = Manager(store))
            {
                Assert.Equal(new object[] { "42", "3" }, manager.GetValue(common.GetGetRuntimeData()));
                Assert.Equal(42, manager.GetValueDeferred(Data("part049-store", "N")).Convert<int?>().Value);
                Assert.Equal(new[] { "a", "b" }, manager.GetValueDeferred(list).Convert<string[]>(false).Value);
            }
        }

        [Fact]
        public void CommonRuntimeData_ResolvesItsChildrenInOrder()
        {
            var store = new Dictionary<string, object> { ["A"] = "1", ["B"] = "2" };
            var common = new CommonRuntimeData();
            common.RuntimeDataProviders.Add(new Part049Field("part049-store", "A"));
            common.RuntimeDataProviders.Add(new Part049Field("part049-echo", "3"));
            common.RuntimeDataProviders.Add(new Part049Field("part049-store", "B"));
            using (var manager = Manager(store))
                Assert.Equal("132", manager.GetValue(common.GetGetRuntimeData()));

            common.IsList = true;
            common.ValueType = typeof(int);
            using (var manager = Manager(store))
                Assert.Equal(new[] { 1, 3, 2 }, manager.GetValue(common.GetGetRuntimeData()));
        }
    }
}
