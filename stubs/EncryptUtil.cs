// Stand-in for the maker's common library bms.Common, which no registry serves.
using System;
using System.Security.Cryptography;
using System.Text;

namespace bms.Common.Util {
  /// <summary>
  /// RSA encoding of configuration passwords to base64 text, with the one key pair held here, so that
  /// what one run writes the next run reads.
  /// </summary>
  public static class EncryptUtil {
    private const string KeyXml = "<RSAKeyValue><Modulus>pbpR+h4Ld0Cupi0RqSb5ijsM7HCx+MV1WvPnF71dd30ZqGUkZTzIoKvgFEeaKSf3/sq9qNdX19+nz2i7dvzr0HV7dERKQiWSKWG0PXii3qEfft6ToowxnEGFmPFq4RnjKSJDg5mG0I2l2knRq9LPuRzDPHfbKNmLUDPZ32CEmE+9hkdyD5ISnzIn7b/yzFqTQVRX8CMK3H0tDp/nHYhzlnAL/k2MMcTaOa3l+QMUeExB4gvoz5+g/B5zeuV0WotQ5pmB3Fwb1hhQe7QW6hGUJB0tJgTQRqGX1t7kRJnpDEQN45b5K6CWv9D3nWI8DSWCNdOsgXKa4XA8B23q8tetrw==</Modulus><Exponent>AQAB</Exponent><P>0wYo9nimB/VukDK6OL+6A0iPXTWVbNeKGHr63FJq30VeInu/gkHPcJumI5R+2HVEIrGxNIzxTzY7fytx24Pb6ppxq1F31hqmgeKdOZuQOEgDJbUy/hyT5qv/lyCI89EAN27yq4dwx5963YUykWrZLcfYsdarPoOSch6L/wgj8OM=</P><Q>yQy30jSvL6EMNId4utDdjJyrVMNDhf9Qy2hY1Xk9f8zYyKWTyfRaklGRS8CQWjUWRryDZDmnlO+tZh8YeNRK6nQtAcgdFKDRDeJrtZe3gxDhz4nVR4vRY5CRXVIoupLPTlxoUVEgP9x/OSrqKReos4gA+M1V5wXewjr4R6vvpcU=</Q><DP>xalQd0WdZ3kKXkFV01ArYWX2+7z0QSZHsRSIpBUDDC3CthQp103ji7wPy+YNRp3Y+5JrxSh749GNu1mrZY3GUaLm9Cz0TfVan/DvioVfeohhglGO+R01oGzdlOahwZe0VzgyUF8mUaXdhV99dV6bHVnDbRkCACVn6EMaqQEsATc=</DP><DQ>aNYm7Ifoag+yi5mwzMmpHW98r+B6T19JRCgPWpG0DfZFfKtKm16989pwx22MWF2iVhRq91JRHoq0grHoUulwfz1BUtKEx4LsQC83NyP7325oMY6QFpTEBQUXp+/1qQRw8U2iX/TLukFCXg8Qt4jMwYFD8HkyOBuJgwK5ALaZank=</DQ><InverseQ>Ptds9ZQy4WXjwruv0mqqUkMGpQ/SRRk3Wl0b0JSDRIHDgdexd5n3vITWPDxqyNIbxcqmYKAg9Hyb3kO0jN+lbq6deI94WmRHpMOUK+F4QVj86pBIGkpSiEAlZqOTSyKE/wpFHC6+L/+mrZQNYxUJ0rYEEbc4gaz+5Tmp4ucupEg=</InverseQ><D>ABS3NYgOOWCutSYQfCSouoiM2RC1BYoTJJg55KkTApvtB0gFXIdLEckDsv7V9G8wj89JiGuSf2h8jH1gmg5FjzR/eu8Nmjqqd5q0m9MTQUiS210AdXPcEld12T1E8BczJTH/FnFcv31SN2kR0SOpNk3tSnpEgSCaEM/1q0ZAylI/ce765jFhaf+s7LmE5mKR/dmFWzmOCXKq1nqTDBcv62Cbw3/byCOrNz5XkHzt/0u+70+LmnWGYhRknWFuApJJ/TECKZYvT/QEJBKxUkWG9ZJxdItrBejBoPGozFFwteRYrKpa1S+Mwlu4gGUoSwkJaxNULOeBRym4tz0F94HhAQ==</D></RSAKeyValue>";

    /// <summary>
    /// Always encodes; null and empty pass through.
    /// </summary>
    public static string SafeRSAEncode(string value) {
      if (string.IsNullOrEmpty(value)) {
        return value;
      }
      using (RSA rsa = CreateKey()) {
        return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(value), RSAEncryptionPadding.OaepSHA1));
      }
    }

    /// <summary>
    /// Returns the input unchanged when it is not text that this key encoded.
    /// </summary>
    public static string SafeRSADecode(string value) {
      if (string.IsNullOrEmpty(value)) {
        return value;
      }
      try {
        using (RSA rsa = CreateKey()) {
          return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(value), RSAEncryptionPadding.OaepSHA1));
        }
      } catch (FormatException) {
        return value;
      } catch (CryptographicException) {
        return value;
      }
    }

    private static RSA CreateKey() {
      RSA rsa = RSA.Create();
      rsa.FromXmlString(KeyXml);
      return rsa;
    }
  }
}
