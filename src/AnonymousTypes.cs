/*
 * Generic holders that keep two to seven values together under fixed member names, so query
 * results and projections can be passed between methods and read by name. All but kv and kw
 * receive their values through a primary constructor and expose them as get-only properties fixed
 * at construction. kv and kw have a parameterless constructor and public setters instead, so
 * object initializers fill them and they can be changed afterwards.
 */
namespace ELNEBEX
{
    // Small carriers of two to seven values that the code builds in its queries, each with the
    // names its readers use (the compiler had made them of anonymous types).
    public class CityAndState<A, B, C>(A city, B state, C state_full) { public A city { get; } = city; public B state { get; } = state; public C state_full { get; } = state_full; }
    public class RowAndCity<A, B>(A drow, B cityy) { public A drow { get; } = drow; public B cityy { get; } = cityy; }
    public class LineAndCategory<A, B>(A str, B _row) { public A str { get; } = str; public B _row { get; } = _row; }
    public class EmailAndDomain<A, B>(A str, B _domain) { public A str { get; } = str; public B _domain { get; } = _domain; }
    public class OrderAndPattern<A, B>(A _order, B regexExp) { public A _order { get; } = _order; public B regexExp { get; } = regexExp; }
    /// <summary>
    /// pattern is exposed through the getPattern() method rather than a property, so anything that
    /// reads members by property name, such as reflection or data binding, sees only _match.
    /// </summary>
    public class PatternMatches<A, B>(A pattern, B _match) { public A getPattern() => pattern; public B _match { get; } = _match; }
    public class StopOrderMatches<A, B, C>(A StopCount, B StopDataOrder, C Matches) { public A StopCount { get; } = StopCount; public B StopDataOrder { get; } = StopDataOrder; public C Matches { get; } = Matches; }
    public class RowAndStatus<A, B>(A row, B _Status) { public A row { get; } = row; public B _Status { get; } = _Status; }
    public class LoadIdAndValue<A, B>(A LoadID, B ValueInput) { public A LoadID { get; } = LoadID; public B ValueInput { get; } = ValueInput; }
    public class ValueAndDisplay<A, B>(A _value, B _display) { public A _value { get; } = _value; public B _display { get; } = _display; }
    public class TemplateText<A, B>(A tName, B tText) { public A tName { get; } = tName; public B tText { get; } = tText; }
    /// <summary>
    /// kv1, kv2 and kv3 hold their types' default values, null for reference types, until a caller
    /// assigns them; kw below behaves the same with two members.
    /// </summary>
    public class kv<A, B, C> { public A kv1 { get; set; } public B kv2 { get; set; } public C kv3 { get; set; } }
    public class kw<A, B> { public A kv1 { get; set; } public B kv2 { get; set; } }
    public class LineAndParts<A, B>(A str, B paramss) { public A str { get; } = str; public B paramss { get; } = paramss; }
    public class DepartmentQuery<A, B, C, D, E, F>(A dept, B tbl, C startDate, D endDate, E mcNum, F idNum) { public A dept { get; } = dept; public B tbl { get; } = tbl; public C startDate { get; } = startDate; public D endDate { get; } = endDate; public E mcNum { get; } = mcNum; public F idNum { get; } = idNum; }
    public class LineAndFields<A, B>(A str, B _info) { public A str { get; } = str; public B _info { get; } = _info; }
    public class McParameter<A>(A MC) { public A MC { get; } = MC; }
    public class UpdateParameters<A, B>(A UPDValue, B MC) { public A UPDValue { get; } = UPDValue; public B MC { get; } = MC; }
    /// <summary>
    /// The seven values keep constructor order, so a caller building one positionally has to pass
    /// them in exactly this order; because every type is a free generic parameter, two swapped
    /// values of the same type compile without complaint.
    /// </summary>
    public class LoadPayments<A, B, C, D, E, F, G>(A LoadNumber, B LoadInvoiceAmount, C LoadInvoiceNumber, D doNotInvoice, E doNotFactor, F FactorPaid, G BrokerPaid)
    {
        public A LoadNumber { get; } = LoadNumber; public B LoadInvoiceAmount { get; } = LoadInvoiceAmount; public C LoadInvoiceNumber { get; } = LoadInvoiceNumber;
        public D doNotInvoice { get; } = doNotInvoice; public E doNotFactor { get; } = doNotFactor; public F FactorPaid { get; } = FactorPaid; public G BrokerPaid { get; } = BrokerPaid;
    }
}
