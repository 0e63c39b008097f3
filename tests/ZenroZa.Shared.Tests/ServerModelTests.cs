/*
 * Runs xUnit checks on the shared server-side model: activation keys, response-code display text,
 * group and membership status, JSON shapes of API messages, and request validation with query
 * strings. Each test builds its own objects and calls only static helpers, so the tests share no
 * state and need no order. Activation-key tests depend on whether certificate resources are
 * embedded, and the display-text test reads the `AuthenticationText` resource table directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Xunit;
using ZenroZa.Shared.Classes;
using ZenroZa.Shared.Classes.Extensions;
using ZenroZa.Shared.Classes.Licence;
using ZenroZa.Shared.Model;
using ZenroZa.Shared.Model.API;
using ZenroZa.Shared.Model.Licence;
using ZenroZa.Shared.Resources;

namespace ZenroZa.Shared.Tests
{
    public class ServerModelTests
    {
        /// <summary>
        /// Builds a key in the two-part shape `ValidateActivationKey` splits on: Base64 of the
        /// UTF-8 payload, the "±" delimiter, then Base64 of three fixed bytes in the signature
        /// slot.
        /// </summary>
        private static string Key(string payload)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(payload)) + "±" + Convert.ToBase64String(new byte[] { 1, 2, 3 });
        }

        [Fact]
        public void ActivationKeys_AreInvalidOrRefusedWithoutTheKeyResources()
        {
            // A key without the delimiter, or whose payload is not JSON, is reported as Invalid
            // rather than thrown.
            Assert.Equal(ValidationStatus.Invalid, Activation.ValidateActivationKey("no delimiter", "machine"));
            Assert.Equal(ValidationStatus.Invalid, Activation.ValidateActivationKey(Key("not json"), "machine"));

            // Well-formed JSON gets past parsing and reaches the signature check, which throws
            // when the public certificate is not embedded; generating a key throws the same way.
            var signed = Key("{\"MachineID\":\"machine\"}");
            var refused = Assert.Throws<ApplicationException>(() => Activation.ValidateActivationKey(signed, "machine"));
            Assert.Contains("PublicKey.cer needs adding as a resource", refused.Message);
            Assert.Throws<ApplicationException>(() => Activation.GenerateActivationKey(new ActivationKeyData { MachineID = "machine" }));
        }

        [Fact]
        public void ResponseCodes_ShowAndParseTheirText()
        {
            // For every code, the display text must be the resource string keyed by the enum name,
            // and parsing that text must give the same code back.
            foreach (var code in Enum.GetValues(typeof(eRegisterGroupMembershipResponseCode)).Cast<eRegisterGroupMembershipResponseCode>())
            {
                var text = code.ToDisplayString();
                Assert.Equal(AuthenticationText.ResourceManager.GetString(code.ToString()), text);
                Assert.Equal(code, EnumExtensions.ParseDisplayString<eRegisterGroupMembershipResponseCode>(text));
            }
            Assert.Equal("No network connection could be made.", eRegisterGroupMembershipResponseCode.NoNetwork.ToDisplayString());
            Assert.Equal("An unknown error occurred.", eLoginResponseCode.UnknownError.ToDisplayString());
        }

        [Fact]
        public void Group_IsActiveOnlyVerifiedWithAnActiveOwner()
        {
            // The owner is a fresh `User`, so `InactiveOrExpired` starts false and, with
            // `Verified` set, the group counts as active.
            var group = new Group { GroupName = "Team", Verified = true, GroupOwner = new User(), WritePincode = "1234", RequiresPinToWrite = true };
            // Status 0 is pending; write permission lets a pending member add songs but not save
            // them.
            var pending = new GroupMembership { Group = group, Status = 0, HasWritePermission = true };
            var active = new GroupMembership { Group = group, StatusEnum = eGroupMembershipStatus.Activated };
            group.GroupMemberships.Add(pending);
            group.GroupMemberships.Add(active);

            Assert.True(group.IsActive);
            Assert.Same(active, group.ActiveGroupMemberships.Single());
            // An activated member without write permission can neither add nor save, while a raw
            // Status of 2 alone is enough to save.
            Assert.True(pending.IsPending && pending.CanAddSongs && !pending.CanSaveSongs);
            Assert.True(active.IsActivated && !active.CanAddSongs && !active.CanSaveSongs);
            Assert.True(new GroupMembership { Status = 2 }.CanSaveSongs);

            // The wrapper is active only for an activated membership, and it requires a pin here
            // because the group sets `RequiresPinToWrite`.
            var activation = new ActivationGroup(active);
            Assert.True(activation.IsActive && activation.IsGroupActive && activation.RequiresPinToSaveSongs);
            Assert.False(new ActivationGroup(pending).IsActive);

            // Either an inactive or expired owner or an unverified group makes the group inactive.
            group.GroupOwner.InactiveOrExpired = true;
            Assert.False(group.IsActive);
            group.GroupOwner.InactiveOrExpired = false;
            group.Verified = false;
            Assert.False(group.IsActive);
        }

        [Fact]
        public void ApiMessages_RoundTripThroughJson()
        {
            // `Successful` is not written to JSON; after deserialising it is derived from
            // `ResponseCode`, so an empty object gives false.
            var json = JsonConvert.SerializeObject(new LoginResponse { ResponseCode = eLoginResponseCode.Success, ActivationKey = "key" });
            Assert.DoesNotContain("Successful", json);
            var login = JsonConvert.DeserializeObject<LoginResponse>(json);
            Assert.True(login.Successful);
            Assert.Equal("key", login.ActivationKey);
            Assert.False(JsonConvert.DeserializeObject<LoginResponse>("{}").Successful);

            var created = JsonConvert.DeserializeObject<CreateGroupResponse>(JsonConvert.SerializeObject(
                new CreateGroupResponse { ResponseCode = eCreateGroupResponseCode.Success, Group = new Group { GroupName = "Team" } }));
            Assert.True(created.Successful);
            Assert.Equal("Team", created.Group.GroupName);

            // Response codes travel as numbers, so 4 maps to `NotEnoughSeatsForGroup`.
            var registered = JsonConvert.DeserializeObject<RegisterGroupMembershipResponse>("{\"ResponseCode\":4}");
            Assert.Equal(eRegisterGroupMembershipResponseCode.NotEnoughSeatsForGroup, registered.ResponseCode);
            Assert.False(registered.Successful);

            var sync = JsonConvert.DeserializeObject<SyncDownResponse>("{\"Songs\":[{\"SongName\":\"Grace\"}]}");
            // A sync response whose JSON has no Total reads as -1.
            Assert.Equal(-1, sync.Total);
            Assert.Equal("Grace", sync.Songs.Single().SongName);
            Assert.Equal(SyncDownRequest.DEFAULT_COUNT, new SyncDownRequest().Count);
        }

        [Fact]
        public void Requests_ValidateAndBuildQueryStrings()
        {
            var request = new UserGroup();
            var results = new List<ValidationResult>();
            // The messages are sorted before comparing so the test does not depend on the order
            // the validator reports them in.
            Assert.False(Validator.TryValidateObject(request, new ValidationContext(request), results, true));
            Assert.Equal(new[] { "EmailAddress is required.", "GroupName is required." }, results.Select(r => r.ErrorMessage).OrderBy(m => m));

            // Values are URL-encoded and properties come out in the order GroupName then
            // MachineID; for example "Tom & Jerry" becomes `Tom%20%26%20Jerry` and "m=1" becomes
            // `m%3D1`.
            Assert.Equal("GroupName=My%20Group&MachineID=m1", new MachineAndGroup { GroupName = "My Group", MachineID = "m1" }.GetQueryString());
            Assert.Equal("GroupName=Tom%20%26%20Jerry&MachineID=m%3D1", new MachineAndGroup { GroupName = "Tom & Jerry", MachineID = "m=1" }.GetQueryString());
        }
    }
}
