/*
 * Gives concrete providers the three IRuntimeDataProvider2 calls, implemented explicitly. A
 * subclass supplies only a resolver id and two raw strings. The get and set calls each wrap one
 * raw string in a RuntimeDataBuilder with default string metadata. GetRuntimeData hands the whole
 * object to the static builder, which also picks up any metadata or property interfaces the
 * subclass implements.
 */
namespace SourceCode.Framework.Data
{
    public abstract class RuntimeDataProviderBase : IRuntimeDataProvider2
    {
        public abstract string ResolverId { get; }
        public abstract string OnGetGetRuntimeData();
        public abstract string OnGetSetRuntimeData();

        #region IRuntimeDataProvider Members
        /// <summary>
        /// These methods are reachable only through an interface reference, because they are
        /// explicit implementations.
        /// </summary>
        string IRuntimeDataProvider.GetGetRuntimeData()
        {
            return new RuntimeDataBuilder(this.ResolverId, this.OnGetGetRuntimeData()).ToString();
        }

        string IRuntimeDataProvider.GetSetRuntimeData()
        {
            return new RuntimeDataBuilder(this.ResolverId, this.OnGetSetRuntimeData()).ToString();
        }
        #endregion

        #region IRuntimeDataProvider2 Members
        string IRuntimeDataProvider2.GetRuntimeData()
        {
            return RuntimeDataBuilder.GetRuntimeData(this);
        }
        #endregion
    }
}
