/*
 * Maps numeric error codes to a pair of a short key name and its message text, taken from
 * ErrorMessages and kept in one shared static table that callers look up by code.
 */
using Evdalor.Resources;
using System;
using System.Collections.Generic;

namespace AccountTabs
{
    /// <summary>
    /// Internal and static, so the table is visible only inside this assembly and has no instance
    /// state.
    /// </summary>
    internal static class ErrorCodeTable
    {
        /// <summary>
        /// Item1 is the key name and Item2 the message text. The message is read from ErrorMessages
        /// once, when this field is initialized, so later changes to those values do not reach the
        /// table. Codes are 0 for no error and 1000 to 1032, with gaps at 1014, 1017, 1022, 1023
        /// and 1029. Indexing a missing code such as 1014 throws KeyNotFoundException, so
        /// TryGetValue is the way to handle unknown codes. Codes 1024 and 1027 both carry
        /// "invalidSide". The field is readonly, but the dictionary itself stays mutable.
        /// </summary>
        public static readonly Dictionary<int, Tuple<string, string>> Messages = new Dictionary<int, Tuple<string, string>>
        {
            { 0, new Tuple<string, string>("noError", ErrorMessages.noError) },
            { 1000, new Tuple<string, string>("loginFailed", ErrorMessages.loginFailed) },
            { 1001, new Tuple<string, string>("passwortInWorng", ErrorMessages.passwortInWorng) },
            { 1002, new Tuple<string, string>("missingUserId", ErrorMessages.missingUserId) },
            { 1003, new Tuple<string, string>("skyLoginFailed", ErrorMessages.skyLoginFailed) },
            { 1004, new Tuple<string, string>("missingQueryParameter", ErrorMessages.missingQueryParameter) },
            { 1005, new Tuple<string, string>("invalidQuery", ErrorMessages.invalidQuery) },
            { 1006, new Tuple<string, string>("missingSubscriberParameter", ErrorMessages.missingSubscriberParameter) },
            { 1007, new Tuple<string, string>("invalideSubscriber", ErrorMessages.invalideSubscriber) },
            { 1008, new Tuple<string, string>("queryTypeNotAllowed", ErrorMessages.queryTypeNotAllowed) },
            { 1009, new Tuple<string, string>("messageIdAlreadyInUse", ErrorMessages.messageIdAlreadyInUse) },
            { 1010, new Tuple<string, string>("unsubscribeMissingOriginal", ErrorMessages.unsubscribeMissingOriginal) },
            { 1011, new Tuple<string, string>("orderPending", ErrorMessages.orderPending) },
            { 1012, new Tuple<string, string>("missingPayload", ErrorMessages.missingPayload) },
            { 1013, new Tuple<string, string>("missingOrderParameters", ErrorMessages.missingOrderParameters) },
            { 1015, new Tuple<string, string>("missingSide", ErrorMessages.missingSide) },
            { 1016, new Tuple<string, string>("missingPass", ErrorMessages.missingPass) },
            { 1018, new Tuple<string, string>("missingQty", ErrorMessages.missingQty) },
            { 1019, new Tuple<string, string>("missingTariff", ErrorMessages.missingTariff) },
            { 1020, new Tuple<string, string>("missingPrice", ErrorMessages.missingPrice) },
            { 1021, new Tuple<string, string>("invalidOrderParameters", ErrorMessages.invalidOrderParameters) },
            { 1024, new Tuple<string, string>("invalidSide", ErrorMessages.invalidSide) },
            { 1025, new Tuple<string, string>("invalidTariff", ErrorMessages.invalidTariff) },
            { 1026, new Tuple<string, string>("invalidOrderType", ErrorMessages.invalidOrderType) },
            { 1027, new Tuple<string, string>("invalidSide", ErrorMessages.invalidSide) },
            { 1028, new Tuple<string, string>("invalidPrice", ErrorMessages.invalidPrice) },
            { 1030, new Tuple<string, string>("invalidOrderParamentersModify", ErrorMessages.invalidOrderParamentersModify) },
            { 1031, new Tuple<string, string>("invalidQty", ErrorMessages.invalidQty) },
            { 1032, new Tuple<string, string>("orderIdNotFound", ErrorMessages.orderIdNotFound) }
        };
    }
}
