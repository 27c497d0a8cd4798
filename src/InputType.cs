//tipi di controllo della navicella, salvati in PlayerPrefs "input_type"
public enum InputType {
    Touchpad,
    Accelerometer
}
