/*
 * Resolves a fixed set of methods and operator overloads from the Tensorflow and Tensorflow.NumPy
 * types into reflection handles, and exposes each one as a static readonly MethodBase field. Every
 * field initializer runs in textual order as part of the class's type initialization, at or before
 * the first read of any field, so all lookups happen together. A lookup that finds no match
 * quietly stores null. A lookup that throws, for example because of an ambiguous match, makes the
 * whole class unusable with a TypeInitializationException. Fields declared without an initializer
 * are assigned nowhere in this class and read as null. Nothing here invokes the resolved methods;
 * readers take the handles from the fields.
 */
using System.Reflection;

namespace OnMethodBoundaryAspectCompile
{
    /// <summary>
    /// Each field's name is opaque, so identify a field by the declaring type, method name and
    /// parameter-type list in its initializer. Two fields with the same method name are different
    /// overloads, told apart only by those lists.
    /// </summary>
    public static class MethodInfos
    {
        /// <summary>
        /// op_Implicit is the CLR special name for a user-defined implicit conversion. A conversion
        /// declared on Tensors whose only parameter is NDArray must convert from NDArray into
        /// Tensors, so this picks that overload out of any other op_Implicit on the type.
        /// </summary>
        public static readonly MethodBase _methodInfo_6A86C4BE50E0275C1F7ADF319450643CC0C959B4DAB4E135D8CB34FCB0C41276 
                = typeof(Tensorflow.Tensors).GetMethod("op_Implicit", new[]{typeof(Tensorflow.NumPy.NDArray)});
        /// <summary>
        /// Reflection matches the full declared signature and ignores default values, so a trailing
        /// parameter that callers may leave out, such as the string here, still has to appear in
        /// the type list or the lookup returns null.
        /// </summary>
        public static readonly MethodBase _methodInfo_981F9A9302657A312F004C0F8CE53DAA575957264A52487FF56FD90F639BA61D 
                = typeof(Tensorflow.NumPy.LinearAlgebraImpl).GetMethod("lstsq", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray), typeof(string)});
        /// <summary>
        /// The default binder does not apply user-defined conversions when matching types. A norm
        /// overload declaring an int instead of Tensorflow.Axis would not match this list.
        /// </summary>
        public static readonly MethodBase _methodInfo_3B4ED2850C8504F324E18A51457BC735CF71A0B4B45E28F23C00F1CBB795C9B1 
                = typeof(Tensorflow.NumPy.LinearAlgebraImpl).GetMethod("norm", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.Axis)});
        /// <summary>
        /// permutation has an int overload here and an NDArray overload on the next field. Each
        /// overload gets its own handle, so using one field for both call shapes would report the
        /// wrong method.
        /// </summary>
        public static readonly MethodBase _methodInfo_DF1FC31064AFEE5F41467A6F77F87EA249AD52A584A3250BAA8F7F602C466219 
                = typeof(Tensorflow.NumPy.RandomizedImpl).GetMethod("permutation", new[]{typeof(int)});
        public static readonly MethodBase _methodInfo_552574C268840B7AB0F6EDCBE61534411EE2B88B5E3F895837A40837E96EC467 
                = typeof(Tensorflow.NumPy.RandomizedImpl).GetMethod("permutation", new[]{typeof(Tensorflow.NumPy.NDArray)});
        /// <summary>
        /// typeof(int?) is Nullable&lt;int&gt;, a different type from int. This list therefore
        /// matches only a shuffle whose second parameter is declared nullable; the same rule
        /// applies to randint's int? below.
        /// </summary>
        public static readonly MethodBase _methodInfo_5A1B083A6D43BEFB8ED930896879FD7AC23E8B771B77608C17CDED2BD17EAB27 
                = typeof(Tensorflow.NumPy.RandomizedImpl).GetMethod("shuffle", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(int?)});
        public static readonly MethodBase _methodInfo_7496F09FE816D57F1907AB436139CE3ED37C0D41F9E6CFB5F616D06B5291C9CD 
                = typeof(Tensorflow.NumPy.RandomizedImpl).GetMethod("randint", new[]{typeof(int), typeof(int?), typeof(Tensorflow.Shape), typeof(Tensorflow.TF_DataType)});
        /// <summary>
        /// The single int[] entry matches a method with one int-array parameter. A params modifier,
        /// if present, does not change that for reflection, which still sees one array parameter.
        /// </summary>
        public static readonly MethodBase _methodInfo_E47D368CB2566B51C5E4E02C9298A821949865428C545410D2774A8F090774C1 
                = typeof(Tensorflow.NumPy.RandomizedImpl).GetMethod("randn", new[]{typeof(int[])});
        /// <summary>
        /// normal and uniform share the parameter shape (float, float, Shape), so only the name
        /// string separates these two fields. A misspelled name yields null, not the other method.
        /// </summary>
        public static readonly MethodBase _methodInfo_93492817124FA26EEB66AC208C4C505C9CEE6B4D179850E75DBBB96CA3DEEDA2 
                = typeof(Tensorflow.NumPy.RandomizedImpl).GetMethod("normal", new[]{typeof(float), typeof(float), typeof(Tensorflow.Shape)});
        public static readonly MethodBase _methodInfo_C23D87F3E15ED0D4B223321BFFD48E4236BC6AF35F8E752939EB246D63AC86DD 
                = typeof(Tensorflow.NumPy.RandomizedImpl).GetMethod("uniform", new[]{typeof(float), typeof(float), typeof(Tensorflow.Shape)});
        /// <summary>
        /// Type.GetMethod without binding flags searches public static and instance methods alike,
        /// so this finds NDArray's own reshape. It is a separate method from np.reshape further
        /// down, which takes the array as its first argument.
        /// </summary>
        public static readonly MethodBase _methodInfo_A707FEB5EAAE8F904906D8B968125672491186FDCBED8A6CE5271A4552AC9EF4 
                = typeof(Tensorflow.NumPy.NDArray).GetMethod("reshape", new[]{typeof(Tensorflow.Shape)});
        public static readonly MethodBase _methodInfo_68ED9DBB296DB30E834B7CA17886A49C303A68571C48FA90047B4564E48D2DF9 
                = typeof(Tensorflow.NumPy.NDArray).GetMethod("astype", new[]{typeof(Tensorflow.TF_DataType)});
        /// <summary>
        /// This is the only lookup that passes binding flags. NonPublic with Instance limits the
        /// search to non-public instance methods, so a public or static GetData would not be
        /// returned. The null binder selects the default binder, and the null modifiers argument
        /// requests no parameter-modifier matching.
        /// </summary>
        public static readonly MethodBase _methodInfo_65503DCFE7B869536472AFDE13A1B92F789D772FF18DA3FF42711E6FC7816A0B 
                = typeof(Tensorflow.NumPy.NDArray).GetMethod("GetData", BindingFlags.NonPublic | BindingFlags.Instance, null, new[]{typeof(Tensorflow.Slice[])}, null);
        /// <summary>
        /// op_Addition through op_Inequality are the CLR names for the C# operators +, -, *, /, %,
        /// &gt;, &lt;, unary -, == and !=. Each lookup fixes both operands to NDArray, so any
        /// overload that mixes NDArray with a scalar is not what gets stored.
        /// </summary>
        public static readonly MethodBase _methodInfo_6DFCDCC76993138C7ADCBCF7CEFADDF22D41068210E62DC908B75F562354DD1B 
                = typeof(Tensorflow.NumPy.NDArray).GetMethod("op_Addition", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_4C40CF25CF0028BA7C9C09E6B95B866EE3FEED511D54CD9F26C79E735EFDEE0D 
                = typeof(Tensorflow.NumPy.NDArray).GetMethod("op_Subtraction", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_718D4026E2384428FF7260F74BE630DF047C694E5A4C9E3BF86E7B4B1419CB38 
                = typeof(Tensorflow.NumPy.NDArray).GetMethod("op_Multiply", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_40256DABC001836BB84B7F53A7A506DC55028DAA531C689E75A44900914F829B 
                = typeof(Tensorflow.NumPy.NDArray).GetMethod("op_Division", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_5603AE2780AD731AB33191277C38E7611B25BCEBE9799690F980439EAE125665 
                = typeof(Tensorflow.NumPy.NDArray).GetMethod("op_Modulus", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        /// <summary>
        /// The comparison operators resolve exactly like the arithmetic ones. Only the
        /// NDArray-with-NDArray form is captured.
        /// </summary>
        public static readonly MethodBase _methodInfo_CA8603178F52178EE7258A47CA46AD2F0BD886B5199052852928FF3FBBA86F41 
                = typeof(Tensorflow.NumPy.NDArray).GetMethod("op_GreaterThan", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_51405F2D3A2084F8E5A0F79A89A35160559C00CED95D05156D4443895C9268A9 
                = typeof(Tensorflow.NumPy.NDArray).GetMethod("op_LessThan", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        /// <summary>
        /// Unary negation takes a single operand, so its list has one entry. A two-entry list would
        /// search for a binary operator under this name and find nothing.
        /// </summary>
        public static readonly MethodBase _methodInfo_B14CC9BFD08AF147500CF48F557CC9A2BB61FD7DF07D82EE0D2CCBA150F85758 
                = typeof(Tensorflow.NumPy.NDArray).GetMethod("op_UnaryNegation", new[]{typeof(Tensorflow.NumPy.NDArray)});
        /// <summary>
        /// These fields hold NDArray's == and != operator methods themselves, not object.Equals, so
        /// invoking them applies whatever comparison NDArray defines for its operators.
        /// </summary>
        public static readonly MethodBase _methodInfo_D25E5A534FC868839E25E0A45E64F052DC72A9ECF6E5E1D236588C3419844472 
                = typeof(Tensorflow.NumPy.NDArray).GetMethod("op_Equality", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_85F702D6001A740768F15B2BB309517D0A951D5673682CEA8164A9D2D6D4726E 
                = typeof(Tensorflow.NumPy.NDArray).GetMethod("op_Inequality", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        /// <summary>
        /// System.Array selects an overload whose parameter is declared as the general Array type.
        /// The trailing TF_DataType? must match a nullable parameter exactly, under the same rule
        /// as the nullable ints above.
        /// </summary>
        public static readonly MethodBase _methodInfo_95ADC1ED1D879C7AB88259C4668DEF989440B07D72FEB8D43D78180D0F3D4C47 
                = typeof(Tensorflow.NumPy.np).GetMethod("array", new[]{typeof(System.Array), typeof(Tensorflow.TF_DataType?)});
        /// <summary>
        /// These three fields have no initializer and nothing in this class assigns them, so each
        /// one reads as null.
        /// </summary>
        public static readonly MethodBase _methodInfo_64C687BAA624A6E98572D6F6BBB82FE6A04C8204ABA44E174D450DDA9967DFB8;
        public static readonly MethodBase _methodInfo_3DB111E37CBBD6BE0CDFB69A4A013FDEADB794EEFB735994AD5476281DD8544D;
        public static readonly MethodBase _methodInfo_9794A65C6109FEEFC5FDAFD9E35EDF586526A11D8EBB9D3924E4B8534C68E17C;
        public static readonly MethodBase _methodInfo_33F3A318D41E29E5A61C5C05F6FA0E39A3EE3430AC7DC8E7BC6FC446D2B4CE0D 
                = typeof(Tensorflow.NumPy.np).GetMethod("empty", new[]{typeof(Tensorflow.Shape), typeof(Tensorflow.TF_DataType)});
        /// <summary>
        /// The list is int, int?, int, TF_DataType in that order. Reflection compares position by
        /// position, so moving the nullable entry would make the lookup return null.
        /// </summary>
        public static readonly MethodBase _methodInfo_33921523E79E719D92B87DA44A3389EEC16F91DB42A42B3B7F03FA8004637531 
                = typeof(Tensorflow.NumPy.np).GetMethod("eye", new[]{typeof(int), typeof(int?), typeof(int), typeof(Tensorflow.TF_DataType)});
        /// <summary>
        /// Like the fields before empty, these two hold null because nothing here assigns them.
        /// </summary>
        public static readonly MethodBase _methodInfo_7B0D78EE4007A866554F051760C44917777C64180520E6194723170ADE6AE362;
        public static readonly MethodBase _methodInfo_8A403A32675E987799599E2982945ADCAE8986A80CCF4B05B5403D68A2D24038;
        /// <summary>
        /// frombuffer is captured twice: once with a Shape and TF_DataType after the byte array,
        /// and once with a string. The second parameter alone decides which handle a caller gets.
        /// </summary>
        public static readonly MethodBase _methodInfo_29C2F39DC94565E1130AF64518E4B53146F8F9F6643E13BB7C253822F1D655D2 
                = typeof(Tensorflow.NumPy.np).GetMethod("frombuffer", new[]{typeof(byte[]), typeof(Tensorflow.Shape), typeof(Tensorflow.TF_DataType)});
        public static readonly MethodBase _methodInfo_9809CFC42839EA89DAB928661E9165797D5AF0EF3B5C32EAD31776D76E4CB3D5 
                = typeof(Tensorflow.NumPy.np).GetMethod("frombuffer", new[]{typeof(byte[]), typeof(string)});
        /// <summary>
        /// This field is also left unassigned and reads as null.
        /// </summary>
        public static readonly MethodBase _methodInfo_896528DBF9C7CCB54A4D2EB3E251DDC36725559E06D2DD0F07DEFC2A45831FD5;
        public static readonly MethodBase _methodInfo_BBDD6A39AEBAD16B9B10BB1A27F947E6DCB270AC01BFC0F1A6359B59588BA1DA 
                = typeof(Tensorflow.NumPy.np).GetMethod("load", new[]{typeof(string)});
        public static readonly MethodBase _methodInfo_86A3B21EED110D9C242285B78F197BFA40387F809481F4CF56ED7CBBA68C5E79;
        public static readonly MethodBase _methodInfo_CF625771557E20701AC568BE2890F0CF66CE034B49911C26C8F519FB39CD2642;
        /// <summary>
        /// The list names the abstract Stream type, so this matches a parameter declared as Stream.
        /// The stored method still accepts any Stream subclass when it is invoked.
        /// </summary>
        public static readonly MethodBase _methodInfo_446141B457AAA716D4BF803A2C9207BA2ECCE8A5E98CE8D4C20CD1A971438F32 
                = typeof(Tensorflow.NumPy.np).GetMethod("LoadMatrix", new[]{typeof(System.IO.Stream)});
        /// <summary>
        /// These three fields, like the other initializer-less ones, stay null.
        /// </summary>
        public static readonly MethodBase _methodInfo_9C82D96295D0FD548076315F812E50A7E3EA11A5D8BC7FEAE3BD19B7F78D0EF8;
        public static readonly MethodBase _methodInfo_872B661CF3C08721A8FC0D94631430CA441086D74D9941CB9D96B949417D5A2B;
        public static readonly MethodBase _methodInfo_F519BCDF9018AACEA27CCCD805C664BDA5D08230A9C74E40BCBF3B49A46A6F2F;
        /// <summary>
        /// ndarray, ones and zeros each take a Shape followed by a TF_DataType. The _like variants
        /// take an existing NDArray in place of the Shape, so those four handles are not
        /// interchangeable despite their similar names.
        /// </summary>
        public static readonly MethodBase _methodInfo_F8FF604A404840496096394B502D1B7779569EC1997D23B1DA342FA2192BB857 
                = typeof(Tensorflow.NumPy.np).GetMethod("ndarray", new[]{typeof(Tensorflow.Shape), typeof(Tensorflow.TF_DataType)});
        public static readonly MethodBase _methodInfo_F0553B81824DF9A0F8B33A8E79DACFBFBDD41CFF84D35C17F129ACB350464584 
                = typeof(Tensorflow.NumPy.np).GetMethod("ones", new[]{typeof(Tensorflow.Shape), typeof(Tensorflow.TF_DataType)});
        public static readonly MethodBase _methodInfo_4990CE4A90FF49D4C642B4A3DCFAE9DEEDAC0B6C239C4ECDE3D670A5E805E197 
                = typeof(Tensorflow.NumPy.np).GetMethod("ones_like", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.TF_DataType)});
        public static readonly MethodBase _methodInfo_9567BBC61BE53EF283147286481232C646B8E10B851F630E0BE8BE30E471EC3E 
                = typeof(Tensorflow.NumPy.np).GetMethod("zeros", new[]{typeof(Tensorflow.Shape), typeof(Tensorflow.TF_DataType)});
        public static readonly MethodBase _methodInfo_D840E1EDC0217FAF11AD1B26B4CAED62A19AF23B5D9456318E46859CA688400A 
                = typeof(Tensorflow.NumPy.np).GetMethod("zeros_like", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.TF_DataType)});
        /// <summary>
        /// any takes Tensorflow.Axis rather than int. Passing typeof(int) here would not match,
        /// because the binder does not apply Axis's conversions.
        /// </summary>
        public static readonly MethodBase _methodInfo_B05FDE9B92C6E0EF4BAD65AE1A29B4DC1E40034636EDD43E3460CD5F8C2B1BF4 
                = typeof(Tensorflow.NumPy.np).GetMethod("any", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.Axis)});
        public static readonly MethodBase _methodInfo_79F0FA56D5D579ED918BAB155FD73BD0863660B91AE3A4D29D541E04465F9A93 
                = typeof(Tensorflow.NumPy.np).GetMethod("logical_or", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_C8F4A183FC9ED0A1C7B7CC72441CA872A060DA61934B48342235BC9EFD7556DF 
                = typeof(Tensorflow.NumPy.np).GetMethod("logical_and", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        /// <summary>
        /// A C# tuple parameter (NDArray, NDArray) is compiled as System.ValueTuple&lt;NDArray,
        /// NDArray&gt;, which is why this overload is named by that generic type. Concatenating a
        /// pair matches this field, while concatenating three or more arrays matches the NDArray[]
        /// field on the next line.
        /// </summary>
        public static readonly MethodBase _methodInfo_367789BE4D0B251552600DF18BFD0D3FC8BC3C5103F23CE17D8762CA24FF49BE 
                = typeof(Tensorflow.NumPy.np).GetMethod("concatenate", new[]{typeof(System.ValueTuple<Tensorflow.NumPy.NDArray, Tensorflow.NumPy.NDArray>), typeof(int)});
        public static readonly MethodBase _methodInfo_FBF3F75F03DECD7E29A59A21855C0BAF909A13DC8AA9EC4BF188835D6A783BCF 
                = typeof(Tensorflow.NumPy.np).GetMethod("concatenate", new[]{typeof(Tensorflow.NumPy.NDArray[]), typeof(int)});
        public static readonly MethodBase _methodInfo_82A15FB9F3F05B177275411622FB6373EE36085FF3764B8E580C5757BE17D90A 
                = typeof(Tensorflow.NumPy.np).GetMethod("dstack", new[]{typeof(Tensorflow.NumPy.NDArray[])});
        public static readonly MethodBase _methodInfo_43489981FB3664C71827EBC03A191A9C6F211752CCFF783C181D8AC83A7BF02E 
                = typeof(Tensorflow.NumPy.np).GetMethod("expand_dims", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.Axis)});
        public static readonly MethodBase _methodInfo_D108585AE00A8B1920595FEA64CC96258435B5845557E0590D42C6BD10C23358 
                = typeof(Tensorflow.NumPy.np).GetMethod("reshape", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.Shape)});
        public static readonly MethodBase _methodInfo_693B825F6F9B37B893666D271F95585CF7BBCF4C821754DF1F8733B879B6DEB7 
                = typeof(Tensorflow.NumPy.np).GetMethod("squeeze", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.Axis)});
        /// <summary>
        /// The four stack fields differ only in their lists: NDArray[] alone, NDArray[] with int, a
        /// pair tuple with int, and a triple tuple with int. Tuple arity is part of the ValueTuple
        /// type, so the pair and triple lookups can never match each other.
        /// </summary>
        public static readonly MethodBase _methodInfo_08214EACC0A1C7944F1407F0730EAB457689F40D7EB893F3B59685BC7C339D41 
                = typeof(Tensorflow.NumPy.np).GetMethod("stack", new[]{typeof(Tensorflow.NumPy.NDArray[])});
        public static readonly MethodBase _methodInfo_822E8AB767B64B7F22986A1474E50A0CC8990AD710CC059172271D59205A13C9 
                = typeof(Tensorflow.NumPy.np).GetMethod("stack", new[]{typeof(Tensorflow.NumPy.NDArray[]), typeof(int)});
        public static readonly MethodBase _methodInfo_E70AC3E71AAEC112B1EB676A5FDE177FD2B0B767FA971589C50A89641863DF62 
                = typeof(Tensorflow.NumPy.np).GetMethod("stack", new[]{typeof(System.ValueTuple<Tensorflow.NumPy.NDArray, Tensorflow.NumPy.NDArray>), typeof(int)});
        public static readonly MethodBase _methodInfo_EA1C8DF8610BAD046BE5A6D926EB2E1CC0EDF44BE604922156F240BC1A3EDF31 
                = typeof(Tensorflow.NumPy.np).GetMethod("stack", new[]{typeof(System.ValueTuple<Tensorflow.NumPy.NDArray, Tensorflow.NumPy.NDArray, Tensorflow.NumPy.NDArray>), typeof(int)});
        /// <summary>
        /// moveaxis takes two separate Axis parameters, the source and the destination, after the
        /// array, so Axis appears twice in the list.
        /// </summary>
        public static readonly MethodBase _methodInfo_9577C969BC6CA1B8D17F411678A15B7971C7DA632A77789A69770F6554EAA1B5 
                = typeof(Tensorflow.NumPy.np).GetMethod("moveaxis", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.Axis), typeof(Tensorflow.Axis)});
        /// <summary>
        /// cos, exp, floor and log are each resolved by a one-NDArray signature. Any extra overload
        /// of these names with more parameters is not what these fields hold.
        /// </summary>
        public static readonly MethodBase _methodInfo_645CBB4A015D4579F42A1C68AE982314D580561CA9E1CEDC59D482F034F21EB7 
                = typeof(Tensorflow.NumPy.np).GetMethod("cos", new[]{typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_EF1CF560B0D93215176B9C9F8C1E8D68408019EFBE34C6122C0C9D6319A5F8F8 
                = typeof(Tensorflow.NumPy.np).GetMethod("exp", new[]{typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_32297114B42C73844F1F82325A5328A422E3154E118EA0154722AA7DD2464B86 
                = typeof(Tensorflow.NumPy.np).GetMethod("floor", new[]{typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_C6FA130CDBF80F11CB7C2397F778C47F5BC7173DC87B11F1CEE1F26DE7091687 
                = typeof(Tensorflow.NumPy.np).GetMethod("log", new[]{typeof(Tensorflow.NumPy.NDArray)});
        /// <summary>
        /// Only the one-argument mean is captured. An overload that also takes an axis has a
        /// different list and belongs to no field here.
        /// </summary>
        public static readonly MethodBase _methodInfo_223B434758E4F730E1C148CE0C48357A4CF52E4AE29FBEA7444316D14E9F88EE 
                = typeof(Tensorflow.NumPy.np).GetMethod("mean", new[]{typeof(Tensorflow.NumPy.NDArray)});
        /// <summary>
        /// np.multiply and NDArray's op_Multiply are distinct methods with distinct handles, even
        /// though both take two NDArray values.
        /// </summary>
        public static readonly MethodBase _methodInfo_9C16BB93D85A8A07B8823258AFE1EC27DDEEC5772C4ECD1F66C7B3EB2A501F00 
                = typeof(Tensorflow.NumPy.np).GetMethod("multiply", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        /// <summary>
        /// maximum carries a third int? parameter that minimum's list lacks. Copying one list to
        /// the other would make that lookup return null.
        /// </summary>
        public static readonly MethodBase _methodInfo_B2BBBEFBA4EE32E9DD15F7BB0BF9ADF35846B91B34A33C471D71846CDC198F79 
                = typeof(Tensorflow.NumPy.np).GetMethod("maximum", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray), typeof(int?)});
        public static readonly MethodBase _methodInfo_05BF171C9919D380AD36A0296557DF53CF13015483E06DEF716E386A1189765D 
                = typeof(Tensorflow.NumPy.np).GetMethod("minimum", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        /// <summary>
        /// typeof(System.Type) matches a parameter whose declared type is Type itself, not any
        /// particular element type.
        /// </summary>
        public static readonly MethodBase _methodInfo_EF170F09F314D208722EB914BF1DBA3358796E437FF454456C84534FCFCD58D2 
                = typeof(Tensorflow.NumPy.np).GetMethod("prod", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.Axis), typeof(System.Type), typeof(bool)});
        /// <summary>
        /// This field is not assigned in this class and holds null.
        /// </summary>
        public static readonly MethodBase _methodInfo_441B81668986722402007AC7D8DA243621CF8D9E692E7FD9C603881D53443D98;
        /// <summary>
        /// dot's list has three NDArray entries and a string, so only the four-parameter overload
        /// is resolved.
        /// </summary>
        public static readonly MethodBase _methodInfo_623C98B51CF81CD1A274590F73B6D3F11F49F9C701FED5D855A4956C3B1E559C 
                = typeof(Tensorflow.NumPy.np).GetMethod("dot", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray), typeof(string)});
        public static readonly MethodBase _methodInfo_2573FB6DE3787C88B32ADCE5F45ACF414F2D0201D8BC3CBC65AAB90366EADE80 
                = typeof(Tensorflow.NumPy.np).GetMethod("power", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_F912CFA3B0A2195B355E0AB48AD19D5CC80473E98FAA7ECA526F0D8022133963 
                = typeof(Tensorflow.NumPy.np).GetMethod("square", new[]{typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_862E307C52C5DFEBA9464AA8D0B1F1D790B853AC81A04F86AC07AA85718CEE55 
                = typeof(Tensorflow.NumPy.np).GetMethod("sin", new[]{typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_9AA1049690DD9F05854DDC1E624768C03FC9DEE37B81D24EE56CD65D2BF70786 
                = typeof(Tensorflow.NumPy.np).GetMethod("sqrt", new[]{typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_006F7FB55DEA399B9AB52B6A4047D3638761FAE4D22F11A87408AA9FDCCC3BB1 
                = typeof(Tensorflow.NumPy.np).GetMethod("sum", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.Axis)});
        public static readonly MethodBase _methodInfo_B7A282D10B55C4EC1257E1E4B8A6848AE1C95B030007E21BADA00AD4C81A0080 
                = typeof(Tensorflow.NumPy.np).GetMethod("add", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        /// <summary>
        /// np.greater and np.less are separate methods from NDArray's op_GreaterThan and
        /// op_LessThan, and each pair has its own fields.
        /// </summary>
        public static readonly MethodBase _methodInfo_09B338BE9838DFC67C9ADF742A31C602EEAC92B47614293847A4F1F055BB87DF 
                = typeof(Tensorflow.NumPy.np).GetMethod("greater", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_F3D841F1F8C23C398673F6E33C6487D8F9E0971892B7CE4DDB0504953924BC50 
                = typeof(Tensorflow.NumPy.np).GetMethod("less", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_9DCB88FAC6832403C35947BBADAE653CE72131A319DA32EAF9BE5AC87B8BAB36 
                = typeof(Tensorflow.NumPy.np).GetMethod("loadz", new[]{typeof(string)});
        /// <summary>
        /// argmax, argmin and argsort each resolve an overload taking Tensorflow.Axis after the
        /// array.
        /// </summary>
        public static readonly MethodBase _methodInfo_C48073ABB04E29FCD7F34B703C454152E5B4409F7AE81ABFAA40B00F0F01E8C9 
                = typeof(Tensorflow.NumPy.np).GetMethod("argmax", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.Axis)});
        public static readonly MethodBase _methodInfo_164716D37B3BDEA3C9E9F8533442DCBCFF252121A34E1C0A7B0270D438CBE4C4 
                = typeof(Tensorflow.NumPy.np).GetMethod("argmin", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.Axis)});
        public static readonly MethodBase _methodInfo_C2B4D85D68C981DD6E5C6783927784623FD8C515FAA4AB82487A483D23B6BCF1 
                = typeof(Tensorflow.NumPy.np).GetMethod("argsort", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.Axis)});
        public static readonly MethodBase _methodInfo_123DAD0468F1326FDBD09D0CD7EE7AC38FADFDB994E860DD0FC760250374F67C 
                = typeof(Tensorflow.NumPy.np).GetMethod("unique", new[]{typeof(Tensorflow.NumPy.NDArray)});
        /// <summary>
        /// This is np.shuffle with one NDArray. It is a different method from the
        /// RandomizedImpl.shuffle resolved near the top, which also takes an int?.
        /// </summary>
        public static readonly MethodBase _methodInfo_6FA88BFF43FB7F38E2F0CA04409704E2A9126DBBA3D3BFDDCD6B8AE2358175F9 
                = typeof(Tensorflow.NumPy.np).GetMethod("shuffle", new[]{typeof(Tensorflow.NumPy.NDArray)});
        public static readonly MethodBase _methodInfo_F07CC1BC62A0BEDAB83B84FE53B5FC2DE8F02D53EE4EBF251C22FC055A32E589 
                = typeof(Tensorflow.NumPy.np).GetMethod("sort", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(Tensorflow.Axis), typeof(string)});
        /// <summary>
        /// amin and amax take a plain int axis, unlike argmax or sum, which take Axis. Swapping the
        /// types in either list would leave the field null.
        /// </summary>
        public static readonly MethodBase _methodInfo_C3A67A50D71CC827E155A77AB9858556A70FAB86C59A0BDA917B53212EB1E8B0 
                = typeof(Tensorflow.NumPy.np).GetMethod("amin", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(int)});
        public static readonly MethodBase _methodInfo_C7615CFE1AD1BA99EBB24BC2FFEC585E87BE234AE4704F9B90BD869C8A1F084C 
                = typeof(Tensorflow.NumPy.np).GetMethod("amax", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(int)});
        /// <summary>
        /// average's list is NDArray, int, NDArray, bool. The second NDArray is a distinct
        /// parameter in the signature, so omitting it would match nothing.
        /// </summary>
        public static readonly MethodBase _methodInfo_0A57F1CF6F90119326217264FF2FB9C62DE7632F754A646DA2F92813347C12A4 
                = typeof(Tensorflow.NumPy.np).GetMethod("average", new[]{typeof(Tensorflow.NumPy.NDArray), typeof(int), typeof(Tensorflow.NumPy.NDArray), typeof(bool)});
    }
}
